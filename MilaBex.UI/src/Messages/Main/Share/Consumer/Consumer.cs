/*
 * Holds six strings, one per property, each stored by the constructor and afterwards only
 * readable. The constructor parameters follow the declaration order, which is alphabetical
 * ignoring case. Since all six are strings, a swapped argument compiles silently.
 */
namespace MilaBex.UI.Messages.Main.Share.Consumer
{
    public sealed class Consumer
    {
        public string MichiconPlus
        {
            get;
        }

        public string ShowroomV
        {
            get;
        }

        public string SpringFighter
        {
            get;
        }

        public string Vismuth
        {
            get;
        }

        public string VPocket
        {
            get;
        }

        public string VStamp
        {
            get;
        }

        public Consumer(string MichiconPlus, string ShowroomV, string SpringFighter, string Vismuth, string VPocket, string VStamp)
        {
            this.MichiconPlus = MichiconPlus;
            this.ShowroomV = ShowroomV;
            this.SpringFighter = SpringFighter;
            this.Vismuth = Vismuth;
            this.VPocket = VPocket;
            this.VStamp = VStamp;
        }
    }
}
