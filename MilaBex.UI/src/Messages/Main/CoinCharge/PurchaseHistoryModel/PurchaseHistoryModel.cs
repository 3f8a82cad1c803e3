/*
 * Holds one Description bundle that is passed in already built and kept by reference; it adds no
 * text of its own.
 */
using MilaBex.UI.Messages.Main.CoinCharge.PurchaseHistoryModel.Description;

namespace MilaBex.UI.Messages.Main.CoinCharge.PurchaseHistoryModel
{
    public sealed class PurchaseHistoryModel
    {
        public Description.Description Description { get; }

        public PurchaseHistoryModel(Description.Description Description)
        {
            this.Description = Description;
        }
    }
}
