/*
 * Roots a read-only tree of text: six nested bundles plus one loose string, all built beforehand
 * and passed in together. The constructor only stores the references, so every child must exist
 * first, and a null child is kept without complaint. Failure text is split across three places:
 * the initialization-failure bundle, the purchase-failure bundle, and the separate
 * PurchaseFailureByUnknownReason string.
 */
using MilaBex.UI.Messages.Main.CoinCharge.CoinChargeTransform;
using MilaBex.UI.Messages.Main.CoinCharge.CoinUsageNote;
using MilaBex.UI.Messages.Main.CoinCharge.InitializationFailureReason;
using MilaBex.UI.Messages.Main.CoinCharge.PurchaseFailureReason;
using MilaBex.UI.Messages.Main.CoinCharge.PurchaseHistoryModel;
using MilaBex.UI.Messages.Main.CoinCharge.PurchaseTransform;

namespace MilaBex.UI.Messages.Main.CoinCharge
{
    public sealed class CoinCharge
    {
        public CoinChargeTransform.CoinChargeTransform CoinChargeTransform { get; }
        public CoinUsageNote.CoinUsageNote CoinUsageNote { get; }
        public InitializationFailureReason.InitializationFailureReason InitializationFailureReason { get; }
        /// <summary>
        /// This is the only plain string among the bundles. Its neighbouring parameters have
        /// different types, so an argument placed in the wrong position here fails to compile.
        /// </summary>
        public string PurchaseFailureByUnknownReason { get; }
        public PurchaseFailureReason.PurchaseFailureReason PurchaseFailureReason { get; }
        public PurchaseHistoryModel.PurchaseHistoryModel PurchaseHistoryModel { get; }
        public PurchaseTransform.PurchaseTransform PurchaseTransform { get; }

        public CoinCharge(CoinChargeTransform.CoinChargeTransform CoinChargeTransform, CoinUsageNote.CoinUsageNote CoinUsageNote, InitializationFailureReason.InitializationFailureReason InitializationFailureReason, string PurchaseFailureByUnknownReason, PurchaseFailureReason.PurchaseFailureReason PurchaseFailureReason, PurchaseHistoryModel.PurchaseHistoryModel PurchaseHistoryModel, PurchaseTransform.PurchaseTransform PurchaseTransform)
        {
            this.CoinChargeTransform = CoinChargeTransform;
            this.CoinUsageNote = CoinUsageNote;
            this.InitializationFailureReason = InitializationFailureReason;
            this.PurchaseFailureByUnknownReason = PurchaseFailureByUnknownReason;
            this.PurchaseFailureReason = PurchaseFailureReason;
            this.PurchaseHistoryModel = PurchaseHistoryModel;
            this.PurchaseTransform = PurchaseTransform;
        }
    }
}
