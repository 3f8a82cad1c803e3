/*
 * Holds one normal-smoothing intensity, defaulting to 0, with a deep copy and protobuf conversion.
 */
namespace CyveZo.Common.SpecificTypes
{
    // NOTE: この型は所有されているプロパティの `set` までが法線平滑化のUndo/Syncedのスコープに適用されることを意図しています。
    public sealed class FaceNormalSmoothingParameters : IProtobufConvertibleObject<Protobuf.Specifics.FaceNormalSmoothingParameters>
    {
        /// <summary>
        /// Passed to and from the protobuf message unchanged, with no clamping, so any float stored
        /// there comes back as it was.
        /// </summary>
        public float Intensity { get; set; }
        public FaceNormalSmoothingParameters()
        {
            Intensity = 0f;
        }

        public FaceNormalSmoothingParameters CloneSpecificDeep()
        {
            return new FaceNormalSmoothingParameters()
            {
                Intensity = Intensity,
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.FaceNormalSmoothingParameters serialized)
        {
            Intensity = serialized.Intensity;
        }

        public Protobuf.Specifics.FaceNormalSmoothingParameters ToProtobuf()
        {
            return new Protobuf.Specifics.FaceNormalSmoothingParameters()
            {
                Intensity = Intensity,
            };
        }
    }
}
