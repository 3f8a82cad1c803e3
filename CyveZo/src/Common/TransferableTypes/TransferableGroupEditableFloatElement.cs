/*
 * Wraps the FloatId string of a float-kind editable element and copies it to and from its protobuf
 * message. The outer element and the template content element both create it through the
 * message-taking constructor.
 */
namespace CyveZo.Common.TransferableTypes
{
    public sealed class TransferableGroupEditableFloatElement :
        IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement>
    {
        public string FloatId { get; set; }

        public TransferableGroupEditableFloatElement(string floatId)
        {
            FloatId = floatId;
        }


        public TransferableGroupEditableFloatElement(
            int schemaVersion, CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement serialized)
        {
            FloatId = serialized.FloatId;
        }

        /// <summary>
        /// FloatId is the only state and strings are immutable, so a new instance with the same
        /// string is a complete copy.
        /// </summary>
        public TransferableGroupEditableFloatElement CloneSpecificDeep()
        {
            return new TransferableGroupEditableFloatElement(FloatId);
        }

        public CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement ToProtobuf()
        {
            var transferableGroupEditableFloatElement = new CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement();
            transferableGroupEditableFloatElement.FloatId = FloatId;
            return transferableGroupEditableFloatElement;
        }

        public void FromProtobuf(
            int schemaVersion,
            CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement serialized)
        {
            FloatId = serialized.FloatId;
        }
    }

}
