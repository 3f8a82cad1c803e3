/*
 * Holds three strings, Category, StartGenerate and StopGenerate, each assigned once; swapping the
 * start and stop arguments compiles because all three share one type.
 */
namespace MilaBex.UI.Messages.Tools.Transferable.Scripts.View.GenerationPanel
{
    using UnityEngine;

    public sealed class GenerationPanel 
    {
        public string Category { get; }
        public string StartGenerate { get; }
        public string StopGenerate { get; }

        public GenerationPanel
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
