/*
 * Holds five strings that are set once in the constructor.
 */
namespace MilaBex.UI.Messages.Main.CoinCharge.CoinChargeTransform
{
    public sealed class CoinChargeTransform
    {
        public string CoinChargeMode { get; }
        public string Owned { get; }
        public string PurchaseMode { get; }
        public string Sctl { get; }
        public string Settlement { get; }

        /// <summary>
        /// All five parameters, Sctl included, are strings in alphabetical order. A call that
        /// reorders them still compiles and stores text under the wrong property.
        /// </summary>
        public CoinChargeTransform(string CoinChargeMode, string Owned, string PurchaseMode, string Sctl, string Settlement)
        {
            this.CoinChargeMode = CoinChargeMode;
            this.Owned = Owned;
            this.PurchaseMode = PurchaseMode;
            this.Sctl = Sctl;
            this.Settlement = Settlement;
        }
    }
}
