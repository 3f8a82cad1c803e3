/*
 * Holds four strings named after the failed and succeeded outcomes of getting for free and of a
 * paid purchase, set once in the constructor. For each action the parameters come failed first,
 * then succeeded, and a swapped pair still compiles.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.ModelEditorViewModel
{
    public sealed class ModelEditorViewModel
    {
        public string GetForFreeFailed
        {
            get;
        }

        public string GetForFreeSucceeded
        {
            get;
        }

        public string PaidPurchaseFailed
        {
            get;
        }

        public string PaidPurchaseSucceeded
        {
            get;
        }

        public ModelEditorViewModel(string GetForFreeFailed, string GetForFreeSucceeded, string PaidPurchaseFailed, string PaidPurchaseSucceeded)
        {
            this.GetForFreeFailed = GetForFreeFailed;
            this.GetForFreeSucceeded = GetForFreeSucceeded;
            this.PaidPurchaseFailed = PaidPurchaseFailed;
            this.PaidPurchaseSucceeded = PaidPurchaseSucceeded;
        }
    }
}
