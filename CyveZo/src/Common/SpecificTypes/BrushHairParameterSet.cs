
/*
 * Groups a brush's material reference with its texture parameter set and hair parameter set, and
 * converts the group to and from protobuf. The material can arrive either as a plain MaterialId
 * string or as a HairMaterialReference message. FromProtobuf accepts both forms, while ToProtobuf
 * writes only the reference message.
 */
namespace CyveZo.Common.SpecificTypes
{
    public sealed class BrushHairParameterSet : IProtobufConvertibleObject<Protobuf.Specifics.BrushHairParameterSet>
    {
        public HairMaterialReference HairMaterialReference { get; set; }
        public HairTextureParameterSet TextureParameterSet { get; set; }
        public BrushHairHairParameterSet HairParameterSet { get; set; }
    
        /// <summary>
        /// The clone shares HairMaterialReference, while the two parameter sets are deep-cloned;
        /// both sets must be non-null or the call throws NullReferenceException.
        /// </summary>
        public BrushHairParameterSet CloneSpecificDeep()
        {
            return new BrushHairParameterSet
            {
                HairMaterialReference = HairMaterialReference,
                TextureParameterSet = TextureParameterSet.CloneSpecificDeep(),
                HairParameterSet = HairParameterSet.CloneSpecificDeep()
            };
        }

        public Protobuf.Specifics.BrushHairParameterSet ToProtobuf()
        {
            var protobuf = new Protobuf.Specifics.BrushHairParameterSet();
            // MaterialId is cleared because FromProtobuf gives a non-empty MaterialId precedence
            // over HairMaterialReference, so the reference is the only material field written. A
            // null reference leaves the message field null.
            protobuf.ClearOptionalMaterialId();
            protobuf.HairMaterialReference = HairMaterialReference?.ToProtobuf();
            protobuf.TextureParameterSet = TextureParameterSet.ToProtobuf();
            protobuf.HairParameterSet = HairParameterSet.ToProtobuf();
            return protobuf;
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.BrushHairParameterSet serialized)
        {
            // Precedence runs from a non-empty MaterialId, to the reference message, to no
            // material. For example, MaterialId "m1" together with a reference message yields a
            // transferable material for "m1", and the message is ignored.
            if (!string.IsNullOrEmpty(serialized.MaterialId))
            {
                HairMaterialReference = HairMaterialReference.CreateTransferableMaterial(serialized.MaterialId);
            }
            else if (serialized.HairMaterialReference != null)
            {
                HairMaterialReference = new HairMaterialReference(schemaVersion, serialized.HairMaterialReference);
            }
            else
            {
                HairMaterialReference = null;
            }
            
            TextureParameterSet = new HairTextureParameterSet();
            TextureParameterSet.FromProtobuf(schemaVersion, serialized.TextureParameterSet);
            HairParameterSet = new BrushHairHairParameterSet();
            HairParameterSet.FromProtobuf(schemaVersion, serialized.HairParameterSet);
        }
    }
}
