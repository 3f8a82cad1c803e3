/*
 * Holds three child objects, F00, M00 and N00, passed in once through the constructor and exposed
 * read-only; nothing else is stored.
 */
using System.Resources;

namespace MilaBex.UI.Messages.BlendShape.N00_Face
{
    public sealed class N00_Face
    {
        public MilaBex.UI.Messages.BlendShape.N00_Face.F00.F00 F00
        {
            get;
        }

        public MilaBex.UI.Messages.BlendShape.N00_Face.M00.M00 M00
        {
            get;
        }

        public MilaBex.UI.Messages.BlendShape.N00_Face.N00.N00 N00
        {
            get;
        }

        /// <summary>
        /// Fully qualified types avoid clashes with the namespaces of the same names. The three
        /// children must already be built before this object is created.
        /// </summary>
        public N00_Face(
            MilaBex.UI.Messages.BlendShape.N00_Face.F00.F00 F00,
            MilaBex.UI.Messages.BlendShape.N00_Face.M00.M00 M00,
            MilaBex.UI.Messages.BlendShape.N00_Face.N00.N00 N00
        )
        {
            this.F00 = F00;
            this.M00 = M00;
            this.N00 = N00;
        }
    }
}
