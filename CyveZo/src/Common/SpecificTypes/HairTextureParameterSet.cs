/*
 * Mirrors the hair group texture set but uses nullable floats, so each of the three values can be
 * absent. Clone, ToProtobuf and FromProtobuf pass null through unchanged rather than replacing it
 * with a number.
 */
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class HairTextureParameterSet 
        : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.HairTextureParameterSet>
    {
        /// <summary>
        /// Null means the value is not set; the initializers make a fresh instance start with all
        /// three unset.
        /// </summary>
        public float? TextureWidthScale { get; set; } = null;
        public float? TextureHeightDistortion { get; set; } = null;
        public float? TextureOffsetX { get; set; } = null;
        
        public HairTextureParameterSet CloneSpecificDeep()
        {
            return new HairTextureParameterSet
            {
                TextureWidthScale = this.TextureWidthScale,
                TextureHeightDistortion = this.TextureHeightDistortion,
                TextureOffsetX = this.TextureOffsetX,
            };
        }
        
        public CyveZo.Protobuf.Specifics.HairTextureParameterSet ToProtobuf()
        {
            return new CyveZo.Protobuf.Specifics.HairTextureParameterSet
            {
                TextureWidthScale = this.TextureWidthScale,
                TextureHeightDistortion = this.TextureHeightDistortion,
                TextureOffsetX = this.TextureOffsetX,
            };
        }

        /// <summary>
        /// Overwrites all three values, so a value missing from the message becomes null here even
        /// if it was set before; schemaVersion is ignored.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.HairTextureParameterSet serialized)
        {
            this.TextureWidthScale = serialized.TextureWidthScale;
            this.TextureHeightDistortion = serialized.TextureHeightDistortion;
            this.TextureOffsetX = serialized.TextureOffsetX;
        }
    }
}
