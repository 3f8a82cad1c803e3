/*
 * Bundles the settings of a brush hair group: a material reference and the texture, hair and guide
 * parameter sets. It deep-copies these and converts them to and from protobuf. When writing, the
 * message's MaterialId field is cleared and only the material reference is stored. When reading, a
 * non-empty MaterialId takes precedence and becomes a transferable material reference. Otherwise
 * the reference is built from the stored reference message and the schema version. Each nested set
 * is created new and then filled from its own message.
 */
using CyveZo.Protobuf;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class BrushHairGroupParameterSet : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.BrushHairGroupParameterSet>
    {
        public HairMaterialReference HairMaterialReference { get; set; }
        public HairGroupTextureParameterSet TextureParameterSet { get; set; }
        public BrushHairGroupHairParameterSet HairParameterSet { get; set; }
        public GuideParameterSet GuideParameterSet { get; set; }


        /// <summary>
        /// HairMaterialReference is assigned directly, while the three parameter sets are cloned.
        /// </summary>
        public BrushHairGroupParameterSet CloneSpecificDeep()
        {
            return new BrushHairGroupParameterSet
            {
                HairMaterialReference = HairMaterialReference,
                TextureParameterSet = TextureParameterSet.CloneSpecificDeep(),
                HairParameterSet = HairParameterSet.CloneSpecificDeep(),
                GuideParameterSet = GuideParameterSet.CloneSpecificDeep()
            };
        }

        public CyveZo.Protobuf.Specifics.BrushHairGroupParameterSet ToProtobuf()
        {
            var serialized = new CyveZo.Protobuf.Specifics.BrushHairGroupParameterSet();
            // With MaterialId cleared, a message written here takes the HairMaterialReference
            // branch when read back by FromProtobuf.
            serialized.ClearOptionalMaterialId();
            serialized.HairMaterialReference = HairMaterialReference.ToProtobuf();
            serialized.TextureParameterSet = TextureParameterSet.ToProtobuf();
            serialized.HairParameterSet = HairParameterSet.ToProtobuf();
            serialized.GuideParameterSet = GuideParameterSet.ToProtobuf();
            return serialized;
        }

        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.BrushHairGroupParameterSet serialized)
        {
            // Both null and empty MaterialId fall through to the reference built from
            // HairMaterialReference.
            if (!string.IsNullOrEmpty(serialized.MaterialId))
            {
                HairMaterialReference = HairMaterialReference.CreateTransferableMaterial(serialized.MaterialId);
            }
            else
            {
                HairMaterialReference = new HairMaterialReference(schemaVersion, serialized.HairMaterialReference);
            }

            TextureParameterSet = new HairGroupTextureParameterSet();
            TextureParameterSet.FromProtobuf(schemaVersion, serialized.TextureParameterSet);
            HairParameterSet = new BrushHairGroupHairParameterSet();
            HairParameterSet.FromProtobuf(schemaVersion, serialized.HairParameterSet);
            GuideParameterSet = new GuideParameterSet();
            GuideParameterSet.FromProtobuf(schemaVersion, serialized.GuideParameterSet);
        }
    }
}
