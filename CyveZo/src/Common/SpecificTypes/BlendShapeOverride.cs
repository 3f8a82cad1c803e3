/*
 * A mutable record of two merge keys, a blend-shape compat key and a float value. ToProtobuf,
 * FromProtobuf and CloneSpecificDeep each copy all four fields one to one, so a field added later
 * has to be added to all three.
 */
namespace CyveZo.Common.SpecificTypes
{
    public sealed class BlendShapeOverride : IProtobufConvertibleObject<Protobuf.Specifics.BlendShapeOverride>
    {
        public string PartGroupMergeKey { get; set; }
        public string PartMergeKey { get; set; }
        public string BlendShapeCompatKey { get; set; }
        public float Value { get; set; }

        public Protobuf.Specifics.BlendShapeOverride ToProtobuf()
        {
            return new Protobuf.Specifics.BlendShapeOverride()
            {
                PartGroupMergeKey = this.PartGroupMergeKey,
                PartMergeKey = this.PartMergeKey,
                BlendShapeCompatKey = this.BlendShapeCompatKey,
                Value = this.Value,
            };
        }

        public void FromProtobuf(
            int schemaVersion,
            Protobuf.Specifics.BlendShapeOverride serialized
        )
        {
            this.PartGroupMergeKey = serialized.PartGroupMergeKey;
            this.PartMergeKey = serialized.PartMergeKey;
            this.BlendShapeCompatKey = serialized.BlendShapeCompatKey;
            this.Value = serialized.Value;
        }

        /// <summary>
        /// Copying the fields is a complete deep copy, because strings are immutable and Value is a
        /// value type.
        /// </summary>
        public BlendShapeOverride CloneSpecificDeep()
        {
            return new BlendShapeOverride()
            {
                PartGroupMergeKey = this.PartGroupMergeKey,
                PartMergeKey = this.PartMergeKey,
                BlendShapeCompatKey = this.BlendShapeCompatKey,
                Value = this.Value,
            };
        }
    }
}
