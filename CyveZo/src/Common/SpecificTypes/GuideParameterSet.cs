/*
 * A plain set of seven guide settings, four floats and three reset flags, copied one-to-one to and
 * from its protobuf message.
 */
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using ProtobufGuideParameterSet = CyveZo.Protobuf.Specifics.GuideParameterSet;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class GuideParameterSet : IProtobufConvertibleObject<ProtobufGuideParameterSet>
    {
        public float Height { get; set; }
        public float Offset { get; set; }
        public float FrontFitness { get; set; }
        public float SideFitness { get; set; }
        public bool ResetPosition { get; set; }
        public bool ResetRotate { get; set; }
        public bool ResetScale { get; set; }

        public GuideParameterSet CloneSpecificDeep()
        {
            // All seven members are value types, so copying them member by member already gives a
            // fully independent clone.
            return new GuideParameterSet
            {
                Height = Height,
                Offset = Offset,
                FrontFitness = FrontFitness,
                SideFitness = SideFitness,
                ResetPosition = ResetPosition,
                ResetRotate = ResetRotate,
                ResetScale = ResetScale
            };
        }

        public ProtobufGuideParameterSet ToProtobuf()
        {
            return new ProtobufGuideParameterSet
            {
                Height = Height,
                Offset = Offset,
                FrontFitness = FrontFitness,
                SideFitness = SideFitness,
                ResetPosition = ResetPosition,
                ResetRotate = ResetRotate,
                ResetScale = ResetScale
            };
        }

        /// <summary>
        /// Each member is overwritten directly from the message field of the same name, with no
        /// defaults or validation applied.
        /// </summary>
        public void FromProtobuf(int schemaVersion, ProtobufGuideParameterSet serialized)
        {
            Height = serialized.Height;
            Offset = serialized.Offset;
            FrontFitness = serialized.FrontFitness;
            SideFitness = serialized.SideFitness;
            ResetPosition = serialized.ResetPosition;
            ResetRotate = serialized.ResetRotate;
            ResetScale = serialized.ResetScale;
        }
    }
}
