/*
 * Wraps one string, PurchaseModelItem, which the constructor assigns once and which is read-only
 * afterwards.
 */
namespace MilaBex.UI.Messages.Main.CoinCharge.PurchaseHistoryModel.Description
{
    public sealed class Description
    {
        public string PurchaseModelItem { get; }

        public Description(string PurchaseModelItem)
        {
            this.PurchaseModelItem = PurchaseModelItem;
        }
    }
}
