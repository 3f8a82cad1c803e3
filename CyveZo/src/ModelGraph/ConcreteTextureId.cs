/*
 * Identifies a ConcreteTexture by a string value; as a TextureId subtype it can stand wherever a
 * TextureId is expected.
 */
using System.Runtime.Serialization;
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
    /// <summary>
    ///     id of concrete texture
    /// </summary>
    [DataContract]
    public sealed class ConcreteTextureId : TextureId
    {
        private ConcreteTextureId()
        {
        }

        public ConcreteTextureId(string val)
            : base(val)
        {
        }
    }
}
