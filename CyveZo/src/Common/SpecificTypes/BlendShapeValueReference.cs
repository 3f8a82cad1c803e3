/*
 * Wraps one string id for a float value and copies it unchanged to and from protobuf. The
 * serialized constructor and FromProtobuf assign the same single field, so both produce equal
 * instances from the same message.
 */
namespace CyveZo.Common.SpecificTypes
{
    public sealed class BlendShapeValueReference : IProtobufConvertibleObject<Protobuf.Specifics.BlendShapeValueReference>
    {
        public string FloatId { get; private set; }

        public BlendShapeValueReference(
            string floatId
        )
        {
            this.FloatId = floatId;
        }

        public BlendShapeValueReference(
            int schemaVersion,
            Protobuf.Specifics.BlendShapeValueReference serialized
        )
        {
            this.FloatId = serialized.FloatId;
        }

        public Protobuf.Specifics.BlendShapeValueReference ToProtobuf()
        {
            return new Protobuf.Specifics.BlendShapeValueReference()
            {
                FloatId = this.FloatId,
            };
        }

        public void FromProtobuf(
            int schemaVersion,
            Protobuf.Specifics.BlendShapeValueReference serialized
        )
        {
            this.FloatId = serialized.FloatId;
        }
    }
}
