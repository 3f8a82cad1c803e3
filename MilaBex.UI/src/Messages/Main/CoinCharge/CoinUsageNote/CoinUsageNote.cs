/*
 * Keeps two strings, Android and IOS, which are fixed at construction with no checks.
 */
namespace MilaBex.UI.Messages.Main.CoinCharge.CoinUsageNote
{
    public sealed class CoinUsageNote
    {
        public string Android { get; }
        public string IOS { get; }

        public CoinUsageNote(string Android, string IOS)
        {
            this.Android = Android;
            this.IOS = IOS;
        }
    }
}
