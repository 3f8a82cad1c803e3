/*
 * Wraps one attachment asset for protobuf round trips. ToProtobuf writes an asset header holding
 * the current schema version, the caller's id and ResourceName, and adds spring bone settings only
 * when AttachmentBody holds that type. FromProtobuf reads the name back, then rebuilds the
 * settings and passes them the header's schema version.
 */
using CyveZo.Common;
using CyveZo.Protobuf;

namespace CyveZo.ModelIR.Attachment.Unity
{
    public sealed class SerializableAttachment : IProtobufConvertibleAsset<Protobuf.Attachment>
    {
        public string ResourceName { get; set; }

        public object AttachmentBody { get; private set; }

        public SerializableVRMSpringBoneAttachmentSettings VrmSpringBoneAttachment
        {
            // The as cast yields null when AttachmentBody is null or holds any other type, so
            // callers then see no spring bone body.
            get { return AttachmentBody as SerializableVRMSpringBoneAttachmentSettings; }
            set { AttachmentBody = value; }
        }

        public Protobuf.Attachment ToProtobuf(string id)
        {
            var protoAttachment = new Protobuf.Attachment
            {
                AssetHeader = new AssetHeader
                {
                    SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                    Id = id,
                    ResourceName = ResourceName,
                }
            };

            if (VrmSpringBoneAttachment != null)
            {
                protoAttachment.VrmSpringBoneAttachment = VrmSpringBoneAttachment.ToProtobuf();
            }

            return protoAttachment;
        }

        public void FromProtobuf(Protobuf.Attachment serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;

            // When the message carries no spring bone part, AttachmentBody is left holding
            // whatever it held before this call.
            if (serialized.VrmSpringBoneAttachment != null)
            {
                var vrmSpringBoneAttachment = new SerializableVRMSpringBoneAttachmentSettings();
                vrmSpringBoneAttachment.FromProtobuf(serialized.AssetHeader.SchemaVersion, serialized.VrmSpringBoneAttachment);

                AttachmentBody = vrmSpringBoneAttachment;
            }
        }
    }
}
