/*
 * A mutable struct of two public floats, angle and radius, copied field for field to and from its
 * protobuf message; reading ignores schemaVersion.
 */
using Protobuf = CyveZo.Protobuf;

namespace CyveZo.Common.SpecificTypes
{
    public struct AngleRadius:IProtobufConvertibleObject<Protobuf.Specifics.AngleRadius>
    {
        public float angle;
        public float radius;

        public Protobuf.Specifics.AngleRadius ToProtobuf()
        {
            return new Protobuf.Specifics.AngleRadius()
            {
                Angle = angle,
                Radius = radius,
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.AngleRadius serialized)
        {
            angle = serialized.Angle;
            radius = serialized.Radius;
        }
    }
}
