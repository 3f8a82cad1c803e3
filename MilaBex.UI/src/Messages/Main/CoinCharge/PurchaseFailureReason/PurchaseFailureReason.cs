/*
 * Holds two strings that are fixed at construction.
 */
namespace MilaBex.UI.Messages.Main.CoinCharge.PurchaseFailureReason
{
    public sealed class PurchaseFailureReason
    {
        /// <summary>
        /// This is a string, and it is unrelated to the PurchasingUnavailable class in the
        /// initialization branch even though the two share a name.
        /// </summary>
        public string PurchasingUnavailable { get; }
        public string UserCancelled { get; }

        public PurchaseFailureReason(string PurchasingUnavailable, string UserCancelled)
        {
            this.PurchasingUnavailable = PurchasingUnavailable;
            this.UserCancelled = UserCancelled;
        }
    }
}
