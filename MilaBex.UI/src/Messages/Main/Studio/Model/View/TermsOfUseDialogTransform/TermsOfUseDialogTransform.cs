/*
 * Holds two strings, Agreement and Title, assigned once in the constructor in that order. Since
 * both are strings, swapping the two arguments still compiles.
 */
namespace MilaBex.UI.Messages.Main.Studio.Model.View.TermsOfUseDialogTransform
{
    public sealed class TermsOfUseDialogTransform
    {
        public string Agreement
        {
            get;
        }

        public string Title
        {
            get;
        }

        public TermsOfUseDialogTransform(string Agreement, string Title)
        {
            this.Agreement = Agreement;
            this.Title = Title;
        }
    }
}
