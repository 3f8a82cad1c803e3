/*
 * Holds three texture floats for a hair group and converts them to and from the matching protobuf
 * message. CloneSpecificDeep makes an independent copy, and because every field is a float,
 * copying the values is the whole deep clone.
 */
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class HairGroupTextureParameterSet
        : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet>
    {
        public float TextureWidthScale { get; set; }
        public float TextureHeightDistortion { get; set; }
        public float TextureOffsetX { get; set; }

        public HairGroupTextureParameterSet CloneSpecificDeep()
        {
            return new HairGroupTextureParameterSet
            {
                TextureWidthScale = this.TextureWidthScale,
                TextureHeightDistortion = this.TextureHeightDistortion,
                TextureOffsetX = this.TextureOffsetX
            };
        }

        public CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet ToProtobuf()
        {
            return new CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet
            {
                TextureWidthScale = this.TextureWidthScale,
                TextureHeightDistortion = this.TextureHeightDistortion,
                TextureOffsetX = this.TextureOffsetX
            };
        }

        /// <summary>
        /// schemaVersion is not consulted, so every version reads the same three fields; a null
        /// message throws NullReferenceException on the first read.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet serialized)
        {
            this.TextureWidthScale = serialized.TextureWidthScale;
            this.TextureHeightDistortion = serialized.TextureHeightDistortion;
            this.TextureOffsetX = serialized.TextureOffsetX;
        }
    }
}
