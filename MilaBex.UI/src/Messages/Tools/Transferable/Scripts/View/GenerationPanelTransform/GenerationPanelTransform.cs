/*
 * Holds the same three strings as GenerationPanel under a separate type, so its Category,
 * StartGenerate and StopGenerate values are stored independently and may differ from that panel's.
 */
namespace MilaBex.UI.Messages.Tools.Transferable.Scripts.View.GenerationPanelTransform
{
    using UnityEngine;

    public sealed class GenerationPanelTransform
    {
        public string Category { get; }
        public string StartGenerate { get; }
        public string StopGenerate { get; }

        public GenerationPanelTransform
        (
            string Category,
            string StartGenerate,
            string StopGenerate
        )
        {
            this.Category = Category;
            this.StartGenerate = StartGenerate;
            this.StopGenerate = StopGenerate;
        }
    }
}
