/*
 * Holds five read-only strings for the fitting panel: Animation, Category, LoadMan, LoadWoman and
 * Run. All are strings passed by position, so exchanging LoadMan and LoadWoman at a call site
 * compiles but stores each text in the other's property.
 */
namespace MilaBex.UI.Messages.Tools.Transferable.Scripts.View.FittingPanel
{
    using UnityEngine;

    public sealed class FittingPanel 
    {
        public string Animation { get; }
        public string Category { get; }
        public string LoadMan { get; }
        public string LoadWoman { get; }
        public string Run { get; }

        public FittingPanel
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
