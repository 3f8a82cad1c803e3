/*
 * Holds two strings set once by the constructor; both are strings, so callers must pass F00_000
 * before F00_001_01.
 */
using System.Resources;

namespace MilaBex.UI.Messages.Common.ClothingSet
{
    public sealed class ClothingSet
    {
        public string F00_000
        {
            get;
        }
        
        public string F00_001_01
        {
            get;
        }
        
        public ClothingSet(
            string F00_000,
            string F00_001_01
        )
        {
            this.F00_000 = F00_000;
            this.F00_001_01 = F00_001_01;
        }
    }
}
