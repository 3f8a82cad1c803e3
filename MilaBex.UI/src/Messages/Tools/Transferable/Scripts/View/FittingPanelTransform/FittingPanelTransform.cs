/*
 * Mirrors FittingPanel's five strings in a separate type; View receives both, and nothing here
 * copies values between them, so matching texts must be passed to each constructor.
 */
namespace MilaBex.UI.Messages.Tools.Transferable.Scripts.View.FittingPanelTransform
{
    using UnityEngine;

    public sealed class FittingPanelTransform
    {
        public string Animation { get; }
        public string Category { get; }
        public string LoadMan { get; }
        public string LoadWoman { get; }
        public string Run { get; }

        public FittingPanelTransform
        (
            string Animation,
            string Category,
            string LoadMan,
            string LoadWoman,
            string Run
        )
        {
            this.Animation = Animation;
            this.Category = Category;
            this.LoadMan = LoadMan;
            this.LoadWoman = LoadWoman;
            this.Run = Run;
        }
    }
}
