/*
 * Stores the Female, Male and Title strings directly, with no nested view model; all three are
 * strings, so positional arguments must keep this order.
 */
namespace MilaBex.UI.Messages.Studio.StartScreen.BaseSelectDialog.ViewModel
{
    using UnityEngine;

    public sealed class ViewModel
    {
        public string Female { get; }
        public string Male { get; }
        public string Title { get; }

        public ViewModel
        (
            string Female,
            string Male,
            string Title
        )
        {
            this.Female = Female;
            this.Male = Male;
            this.Title = Title;
        }
    }
}
