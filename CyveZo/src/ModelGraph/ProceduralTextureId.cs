/*
 * Identifies a ProceduralTexture by string; it is also an IProceduralObjectId, so the plugin
 * scheduler can match it against plugin inputs.
 */
using System.Runtime.Serialization;
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
    /// <summary>
    ///     id of procedural texture
    /// </summary>
    [DataContract]
    public sealed class ProceduralTextureId : TextureId, IProceduralObjectId
    {
        private ProceduralTextureId()
        {
        }

        public ProceduralTextureId(string val)
            : base(val)
        {
        }
    }
}
