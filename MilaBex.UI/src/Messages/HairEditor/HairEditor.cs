/*
 * Groups three strings and one Hair bundle into a read-only node that the constructor fills in one
 * step, with no checks.
 */
using MilaBex.UI.Messages.HairEditor.Hair;

namespace MilaBex.UI.Messages.HairEditor
{
    public sealed class HairEditor
    {
        public string BaseHair { get; }
        public string BrushHairGroup { get; }
        public Hair.Hair Hair { get; }
        public string HairBoneGroup { get; }

        /// <summary>
        /// BaseHair, BrushHairGroup and HairBoneGroup are all strings, so swapping any two of them
        /// still compiles.
        /// </summary>
        public HairEditor(string BaseHair, string BrushHairGroup, Hair.Hair Hair, string HairBoneGroup)
        {
            this.BaseHair = BaseHair;
            this.BrushHairGroup = BrushHairGroup;
            this.Hair = Hair;
            this.HairBoneGroup = HairBoneGroup;
        }
    }
}
