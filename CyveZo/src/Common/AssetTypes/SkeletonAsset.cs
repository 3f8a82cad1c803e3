/*
 * Wraps an unresolved skeleton as a storable asset and converts it to and from its Protobuf
 * message. No dependencies are written to the header. FromProtobuf builds a fresh
 * UnresolvedSkeleton and passes it the stored schema version together with the message's skeleton.
 */
namespace CyveZo.Common.AssetTypes
{
    public sealed class SkeletonAsset : IProtobufConvertibleAsset<Protobuf.SkeletonAsset>
    {
        public string ResourceName { get; set; }

        public Types.UnresolvedSkeleton Skeleton { get; set; }

        #region Protobuf

        public Protobuf.SkeletonAsset ToProtobuf(string id)
        {
            // Skeleton must be set before this call, because its ToProtobuf is invoked directly.
            var serialized = new Protobuf.SkeletonAsset
            {
                AssetHeader = new Protobuf.AssetHeader
                {
                    SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                    Id = id,
                    ResourceName = ResourceName,
                },

                Skeleton = Skeleton.ToProtobuf(),
            };
            return serialized;
        }

        public void FromProtobuf(Protobuf.SkeletonAsset serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;

            Skeleton = new Types.UnresolvedSkeleton();
            Skeleton.FromProtobuf(serialized.AssetHeader.SchemaVersion, serialized.Skeleton);
        }

        #endregion
    }
}
