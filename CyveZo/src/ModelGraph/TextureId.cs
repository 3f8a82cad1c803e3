/*
 * String-wrapping base shared by concrete and procedural texture ids, returned through
 * ITexture.TextureId.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
    public abstract class TextureId : PrimitiveWrapper<string>
    {
        protected TextureId()
        {
        }

        public TextureId(string val)
            : base(val)
        {
        }
    }
}
