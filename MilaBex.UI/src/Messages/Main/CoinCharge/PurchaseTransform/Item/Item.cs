/*
 * Stores one string, Payment, which is fixed when the constructor runs and is never reassigned.
 */
namespace MilaBex.UI.Messages.Main.CoinCharge.PurchaseTransform.Item
{
    public sealed class Item
    {
        public string Payment { get; }

        public Item(string Payment)
        {
            this.Payment = Payment;
        }
    }
}
