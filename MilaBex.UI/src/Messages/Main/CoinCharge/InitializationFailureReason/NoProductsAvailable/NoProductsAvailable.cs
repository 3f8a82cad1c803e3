/*
 * Wraps one string, NoProductsText, which is set once in the constructor and is not checked.
 */
namespace MilaBex.UI.Messages.Main.CoinCharge.InitializationFailureReason.NoProductsAvailable
{
    public sealed class NoProductsAvailable
    {
        public string NoProductsText { get; }

        public NoProductsAvailable(string NoProductsText)
        {
            this.NoProductsText = NoProductsText;
        }
    }
}
