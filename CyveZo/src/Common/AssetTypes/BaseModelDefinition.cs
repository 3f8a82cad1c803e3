/*
 * Describes a base model by three asset ids (skeleton, bone transform pose set and avatar) and
 * converts it to and from protobuf. ToProtobuf records the ids twice: once as the header's
 * dependency list, in that order, and once as the message's own fields. FromProtobuf reads back
 * only the resource name and those fields.
 */
namespace CyveZo.Common.AssetTypes
{
    public sealed class BaseModelDefinition : IProtobufConvertibleAsset<Protobuf.BaseModelDefinition>
    {
        public string ResourceName { get; set; }
        public string SkeletonId { get; set; }
        public string BoneTransformPoseSetId { get; set; }
        public string AvatarId { get; set; }

        public Protobuf.BaseModelDefinition ToProtobuf(string id)
        {
            var serialized = new Protobuf.BaseModelDefinition();
            serialized.AssetHeader = new Protobuf.AssetHeader
            {
                SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                Id = id,
                ResourceName = ResourceName
            };
            // The dependency order is skeleton, pose set, avatar, matching the order of the fields
            // set below.
            serialized.AssetHeader.Dependency.Add(SkeletonId);
            serialized.AssetHeader.Dependency.Add(BoneTransformPoseSetId);
            serialized.AssetHeader.Dependency.Add(AvatarId);
            serialized.SkeletonId = SkeletonId;
            serialized.BoneTransformPoseSetId = BoneTransformPoseSetId;
            serialized.AvatarId = AvatarId;
            return serialized;
        }

        /// <summary>
        /// The header's id, schema version and dependency list are not read back.
        /// </summary>
        public void FromProtobuf(Protobuf.BaseModelDefinition serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;
            SkeletonId = serialized.SkeletonId;
            BoneTransformPoseSetId = serialized.BoneTransformPoseSetId;
            AvatarId = serialized.AvatarId;
        }
    }
}
