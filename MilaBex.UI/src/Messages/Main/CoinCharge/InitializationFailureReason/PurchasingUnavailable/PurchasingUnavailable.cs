/*
 * Stores NoProductsText and Toast, both strings fixed at construction. This NoProductsText is
 * independent of the one in NoProductsAvailable.
 */
namespace MilaBex.UI.Messages.Main.CoinCharge.InitializationFailureReason.PurchasingUnavailable
{
    public sealed class PurchasingUnavailable
    {
        public string NoProductsText { get; }
        public string Toast { get; }

        public PurchasingUnavailable(string NoProductsText, string Toast)
        {
            this.NoProductsText = NoProductsText;
            this.Toast = Toast;
        }
    }
}
