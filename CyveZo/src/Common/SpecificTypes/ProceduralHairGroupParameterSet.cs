/*
 * Gathers the parameters shared by all hairs in a procedural hair group: material reference,
 * texture, hair shape, guide and procedural form settings. Cloning deep-copies each nested set but
 * reassigns the material reference as it is. Saving writes only the material reference form.
 * Loading accepts either the legacy MaterialId or the reference, so an old file that is loaded and
 * saved again ends up in the reference form.
 */
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    using Protobuf = CyveZo.Protobuf.Specifics.ProceduralHairGroupParameterSet;

    /// <summary>
    /// ランダムな形状の子Hairに分類されるHairGroupletの中にある、同じHairのセットのパラメータです
    /// </summary>
    public sealed class ProceduralHairGroupParameterSet : IProtobufConvertibleObject<Protobuf>
    {
        /// <summary>
        /// マテリアルIDです
        /// </summary>
        public HairMaterialReference HairMaterialReference { get; set; }

        public HairGroupTextureParameterSet TextureParameterSet { get; set; }
        public ProceduralHairGroupHairParameterSet HairParameterSet { get; set; }
        public GuideParameterSet GuideParameterSet { get; set; }
        public ProceduralFormParameterSet ProceduralFormParameterSet { get; set; }

        public ProceduralHairGroupParameterSet CloneSpecificDeep()
        {
            return new ProceduralHairGroupParameterSet()
            {
                HairMaterialReference = HairMaterialReference,
                TextureParameterSet = TextureParameterSet.CloneSpecificDeep(),
                HairParameterSet = HairParameterSet.CloneSpecificDeep(),
                GuideParameterSet = GuideParameterSet.CloneSpecificDeep(),
                ProceduralFormParameterSet = ProceduralFormParameterSet.CloneSpecificDeep(),
            };
        }

        public Protobuf ToProtobuf()
        {
            var proto = new Protobuf();
            // Clears the legacy MaterialId field so that only HairMaterialReference is written.
            // FromProtobuf checks MaterialId first, so a value left there would otherwise take
            // precedence on reading.
            proto.ClearOptionalMaterialId();
            proto.HairMaterialReference = HairMaterialReference.ToProtobuf();
            proto.TextureParameterSet = TextureParameterSet.ToProtobuf();
            proto.HairParameterSet = HairParameterSet.ToProtobuf();
            proto.GuideParameterSet = GuideParameterSet.ToProtobuf();
            proto.ProceduralFormParameterSet = ProceduralFormParameterSet.ToProtobuf();
            return proto;
        }

        public void FromProtobuf(int schemaVersion, Protobuf serialized)
        {
            // A non-empty MaterialId marks the legacy form and wins over any HairMaterialReference
            // in the same message.
            if (!string.IsNullOrEmpty(serialized.MaterialId))
            {
                // マテリアルIDが設定されている場合は、マテリアルIDを設定する
                HairMaterialReference = HairMaterialReference.CreateTransferableMaterial(serialized.MaterialId);
            }
            else
            {
                // マテリアルIDが設定されていない場合は、マテリアルReferenceを設定する
                HairMaterialReference = new HairMaterialReference(schemaVersion, serialized.HairMaterialReference);
            }
            
            // Each nested set is created fresh and then filled from the message, so nothing is
            // kept from a previous load.
            TextureParameterSet = new HairGroupTextureParameterSet();
            TextureParameterSet.FromProtobuf(schemaVersion, serialized.TextureParameterSet);
            HairParameterSet = new ProceduralHairGroupHairParameterSet();
            HairParameterSet.FromProtobuf(schemaVersion, serialized.HairParameterSet);
            GuideParameterSet = new GuideParameterSet();
            GuideParameterSet.FromProtobuf(schemaVersion, serialized.GuideParameterSet);
            ProceduralFormParameterSet = new ProceduralFormParameterSet();
            ProceduralFormParameterSet.FromProtobuf(schemaVersion, serialized.ProceduralFormParameterSet);
        }
    }
}
