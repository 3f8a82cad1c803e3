/*
 * The root of the blend-shape strings, holding the N00_Face and Synthesized branches. Each branch
 * is built first and then passed in, and the object is immutable afterwards.
 */
using System.Resources;

namespace MilaBex.UI.Messages.BlendShape
{
    public sealed class BlendShape
    {
        public MilaBex.UI.Messages.BlendShape.N00_Face.N00_Face N00_Face
        {
            get;
        }

        public MilaBex.UI.Messages.BlendShape.Synthesized.Synthesized Synthesized
        {
            get;
        }

        public BlendShape(
            MilaBex.UI.Messages.BlendShape.N00_Face.N00_Face N00_Face,
            MilaBex.UI.Messages.BlendShape.Synthesized.Synthesized Synthesized
        )
        {
            this.N00_Face = N00_Face;
            this.Synthesized = Synthesized;
        }
    }
}
