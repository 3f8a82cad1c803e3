/*
 * Holds four limits for eye movement, with defaults, a deep copy and protobuf conversion; every
 * value is a float copied field by field, so the message, a clone and this object share no state.
 */
namespace CyveZo.Common.SpecificTypes
{
    // NOTE: この型は所有されているプロパティの `set` までがExcursionのUndo/Syncedのスコープに適用されることを意図しています。
    public sealed class EyeExcursionParameters : IProtobufConvertibleObject<Protobuf.Specifics.EyeExcursionParameters>
    {
        public float HorizontalInner { get; set; }
        public float HorizontalOuter { get; set; }
        public float VerticalUpper { get; set; }
        public float VerticalLower { get; set; }

        public EyeExcursionParameters()
        {
            // Defaults for a new object: 8 inner and 12 outer horizontally, 10 up and 10 down;
            // FromProtobuf overwrites all four.
            HorizontalInner = 8f;
            HorizontalOuter = 12f;
            VerticalUpper = 10f;
            VerticalLower = 10f;
        }

        /// <summary>
        /// Copies the four floats; as value types they leave the clone fully independent.
        /// </summary>
        public EyeExcursionParameters CloneSpecificDeep()
        {
            return new EyeExcursionParameters()
            {
                HorizontalInner = HorizontalInner,
                HorizontalOuter = HorizontalOuter,
                VerticalUpper = VerticalUpper,
                VerticalLower = VerticalLower,
            };
        }

        /// <summary>
        /// Takes each value from the message as it is, with no range check.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.EyeExcursionParameters serialized)
        {
            HorizontalInner = serialized.HorizontalInner;
            HorizontalOuter = serialized.HorizontalOuter;
            VerticalUpper = serialized.VerticalUpper;
            VerticalLower = serialized.VerticalLower;
        }

        public Protobuf.Specifics.EyeExcursionParameters ToProtobuf()
        {
            return new Protobuf.Specifics.EyeExcursionParameters()
            {
                HorizontalInner = HorizontalInner,
                HorizontalOuter = HorizontalOuter,
                VerticalUpper = VerticalUpper,
                VerticalLower = VerticalLower,
            };
        }
    }
}
