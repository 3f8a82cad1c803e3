/*
 * Holds the per-hair parameters of one procedural hair: an optional material reference, a texture
 * set and the nullable hair shape overrides. Cloning reassigns the material reference as it is and
 * deep-copies the other two sets. Protobuf conversion allows the material reference to be missing
 * in both directions.
 */
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    using Protobuf = CyveZo.Protobuf.Specifics.ProceduralHairParameterSet;

    /// <summary>
    /// ランダムな形状の子Hairの中にある、同じHairのパラメータです
    /// </summary>
    public sealed class ProceduralHairParameterSet : IProtobufConvertibleObject<Protobuf>
    {
        /// <summary>
        /// マテリアルIDです
        /// </summary>
        public HairMaterialReference HairMaterialReference { get; set; }

        public HairTextureParameterSet TextureParameterSet { get; set; }
        public ProceduralHairHairParameterSet HairParameterSet { get; set; }

        public ProceduralHairParameterSet CloneSpecificDeep()
        {
            return new ProceduralHairParameterSet()
            {
                HairMaterialReference = HairMaterialReference,
                TextureParameterSet = TextureParameterSet.CloneSpecificDeep(),
                HairParameterSet = HairParameterSet.CloneSpecificDeep()
            };
        }

        public Protobuf ToProtobuf()
        {
            var proto = new Protobuf();
            // Only the reference form is written. A null reference leaves the field unset through
            // the ?. operator, so no material reference is stored for this hair.
            proto.ClearOptionalMaterialId();
            proto.HairMaterialReference = HairMaterialReference?.ToProtobuf();
            proto.TextureParameterSet = TextureParameterSet.ToProtobuf();
            proto.HairParameterSet = HairParameterSet.ToProtobuf();
            return proto;
        }

        public void FromProtobuf(int schemaVersion, Protobuf serialized)
        {
            // There are three cases in order: a non-empty legacy MaterialId wins, then a present
            // reference is used, and otherwise the reference is null. A hair saved with no
            // reference therefore loads with none.
            if (!string.IsNullOrEmpty(serialized.MaterialId))
            {
                // マテリアルIDが設定されている場合は、マテリアルIDを設定する
                HairMaterialReference = HairMaterialReference.CreateTransferableMaterial(serialized.MaterialId);
            } 
            else if (serialized.HairMaterialReference != null)
            {
                // マテリアルIDが設定されていない場合は、マテリアルReferenceを設定する
                HairMaterialReference = new HairMaterialReference(schemaVersion, serialized.HairMaterialReference);
            }
            else
            {
                HairMaterialReference = null;
            }

            TextureParameterSet = new HairTextureParameterSet();
            TextureParameterSet.FromProtobuf(schemaVersion, serialized.TextureParameterSet);
            HairParameterSet = new ProceduralHairHairParameterSet();
            HairParameterSet.FromProtobuf(schemaVersion, serialized.HairParameterSet);
        }
    }
}
