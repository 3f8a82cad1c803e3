/*
 * Groups two failure bundles, each wrapping its own text, into one read-only node; the children
 * are built first and kept by reference. Both children have a NoProductsText property, but these
 * are separate strings in separate types, so setting one never affects the other.
 */
using MilaBex.UI.Messages.Main.CoinCharge.InitializationFailureReason.NoProductsAvailable;
using MilaBex.UI.Messages.Main.CoinCharge.InitializationFailureReason.PurchasingUnavailable;

namespace MilaBex.UI.Messages.Main.CoinCharge.InitializationFailureReason
{
    public sealed class InitializationFailureReason
    {
        public NoProductsAvailable.NoProductsAvailable NoProductsAvailable { get; }
        public PurchasingUnavailable.PurchasingUnavailable PurchasingUnavailable { get; }

        public InitializationFailureReason(NoProductsAvailable.NoProductsAvailable NoProductsAvailable, PurchasingUnavailable.PurchasingUnavailable PurchasingUnavailable)
        {
            this.NoProductsAvailable = NoProductsAvailable;
            this.PurchasingUnavailable = PurchasingUnavailable;
        }
    }
}
