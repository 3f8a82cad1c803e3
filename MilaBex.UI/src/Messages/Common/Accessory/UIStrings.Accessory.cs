/*
 * Two immutable strings, F00_000 and F00_001_01, set once by the constructor in that positional
 * order.
 */
using System.Resources;

namespace MilaBex.UI.Messages.Common.Accessory
{
    public sealed class Accessory
    {
        public string F00_000
        {
            get;
        }
        
        public string F00_001_01
        {
            get;
        }
        
        public Accessory(
            string F00_000,
            string F00_001_01
        )
        {
            this.F00_000 = F00_000;
            this.F00_001_01 = F00_001_01;
        }
    }
}
