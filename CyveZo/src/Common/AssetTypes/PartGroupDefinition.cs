/*
 * Converts a part group definition to and from its Protobuf message. The header's dependency list
 * is rebuilt on every ToProtobuf call from the additional skeletons, the bone pose sets and the
 * attachments, in that order. The compatibility id and the categories are written as plain fields
 * and are not dependencies. FromProtobuf reads only the resource name from the header, so neither
 * the id nor the dependencies are kept in this object.
 */
using System.Linq;
using Google.Protobuf.Collections;
namespace CyveZo.Common.AssetTypes
{
    public sealed class PartGroupDefinition : IProtobufConvertibleAsset<Protobuf.PartGroupDefinition>
    {
        public string ResourceName { get; set; }

        /// <summary>
        /// Attach時の関係の有無を判定する為のPartGroupのID
        /// </summary>
        public string CompatibilityId { get; set; }

        /// <summary>
        /// PartGroupに割り当てられるPartGroupCat.のID
        /// （襟足・外ハネ・前髪斜め分けなど）
        /// </summary>
        public string[] PartGroupCategories { get; set; }

        public string[] AdditionalSkeletonIds { get; set; }

        public string[] AdditionalBoneTransformPoseSetIds { get; set; }

        public string[] AttachmentIds { get; set; }

        #region Protobuf

       public Protobuf.PartGroupDefinition ToProtobuf(string id)
        {
            var serialized = new Protobuf.PartGroupDefinition
            {
                AssetHeader = new Protobuf.AssetHeader
                {
                    SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                    Id = id,
                    ResourceName = ResourceName,
                },
            };

            // Each id here also goes into its own repeated field below, so the message holds these
            // ids twice.
            serialized.AssetHeader.Dependency.AddRange(AdditionalSkeletonIds);
            serialized.AssetHeader.Dependency.AddRange(AdditionalBoneTransformPoseSetIds);
            serialized.AssetHeader.Dependency.AddRange(AttachmentIds);

            serialized.CompatibilityId = CompatibilityId;
            // The Add overload that takes a sequence appends every element to the still empty
            // repeated field.
            serialized.PartGroupCategories.Add(PartGroupCategories);
            serialized.AdditionalSkeletonIds.Add(AdditionalSkeletonIds);
            serialized.AdditionalBoneTransformPoseSetIds.Add(AdditionalBoneTransformPoseSetIds);
            serialized.AttachmentIds.Add(AttachmentIds);

            return serialized;
        }

        public void FromProtobuf(Protobuf.PartGroupDefinition serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;

            CompatibilityId = serialized.CompatibilityId;
            // ToArray gives the model its own arrays, detached from the message's repeated fields.
            PartGroupCategories = serialized.PartGroupCategories.ToArray();
            AdditionalSkeletonIds = serialized.AdditionalSkeletonIds.ToArray();
            AdditionalBoneTransformPoseSetIds = serialized.AdditionalBoneTransformPoseSetIds.ToArray();
            AttachmentIds = serialized.AttachmentIds.ToArray();
        }

        #endregion
    }
}
