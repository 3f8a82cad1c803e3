/*
 * Holds one string, set by the constructor and exposed read-only.
 */
namespace MilaBex.UI.Messages.Main.Share.Broadcaster
{
    public sealed class Broadcaster
    {
        public string Mirrativ
        {
            get;
        }

        public Broadcaster(string Mirrativ)
        {
            this.Mirrativ = Mirrativ;
        }
    }
}
