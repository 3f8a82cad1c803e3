/*
 * Wraps the ImageId string of an image-kind editable element and copies it to and from its
 * protobuf message. The outer element and the template content element both create it through the
 * message-taking constructor.
 */
namespace CyveZo.Common.TransferableTypes
{
    public sealed class TransferableGroupEditableImageElement :
        IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement>
    {
        public string ImageId { get; set; }

        public TransferableGroupEditableImageElement(
            int schemaVersion, CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement serialized)
        {
            ImageId = serialized.ImageId;
        }

        public TransferableGroupEditableImageElement(string imageId)
        {
            ImageId = imageId;
        }

        /// <summary>
        /// ImageId is the only state and strings are immutable, so a new instance with the same
        /// string is a complete copy.
        /// </summary>
        public TransferableGroupEditableImageElement CloneSpecificDeep()
        {
            return new TransferableGroupEditableImageElement(ImageId);
        }

        public CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement ToProtobuf()
        {
            var transferableGroupEditableImageElement = new CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement();
            transferableGroupEditableImageElement.ImageId = ImageId;
            return transferableGroupEditableImageElement;
        }

        public void FromProtobuf(
            int schemaVersion,
            CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElement serialized)
        {
            ImageId = serialized.ImageId;
        }
    }

}
