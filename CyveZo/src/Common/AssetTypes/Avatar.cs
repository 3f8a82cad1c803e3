/*
 * Avatar asset that maps humanoid bone names to resolved bone ids and resolved bone ids to
 * transforms, plus a set of bone names for the T-pose reset mask. ToProtobuf builds a header with
 * the current schema version and the given id, and unwraps each ResolvedBoneId to its Value.
 * FromProtobuf wraps the values back and decodes each transform with the schema version found in
 * the message's header.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using Transform = CyveZo.Common.Types.Transform;

namespace CyveZo.Common.AssetTypes
{
    public sealed class Avatar : IProtobufConvertibleAsset<Protobuf.Avatar>
    {
        public string ResourceName { get; set; }
        public Dictionary<string, ResolvedBoneId> HumanBoneMap { get; set; } // humanBodyBones name -> armatureBoneName
        public Dictionary<ResolvedBoneId, Transform> SkeletonBoneMap { get; set; } // nodeId(armatureBoneName) -> Transform
        public HashSet<string> HumanBoneTPoseResetMask { get; set; } // armatureBoneName

        /// <summary>
        /// The collections are created here because FromProtobuf adds to them and never replaces
        /// them.
        /// </summary>
        public Avatar()
        {
            HumanBoneMap = new Dictionary<string, ResolvedBoneId>();
            SkeletonBoneMap = new Dictionary<ResolvedBoneId, Transform>();
            HumanBoneTPoseResetMask = new HashSet<string>();
        }

        public Protobuf.Avatar ToProtobuf(string id)
        {
            var serialized = new Protobuf.Avatar
            {
                AssetHeader = new Protobuf.AssetHeader
                {
                    SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                    Id = id,
                    ResourceName = ResourceName
                }
            };
            // Protobuf map fields take plain keys and values, so each ResolvedBoneId is unwrapped
            // to its Value.
            serialized.HumanBoneMap.Add(HumanBoneMap.ToDictionary(pair => pair.Key, pair => pair.Value.Value));
            serialized.SkeletonBoneMap.Add(SkeletonBoneMap.ToDictionary(pair => pair.Key.Value, pair => pair.Value.ToProtobuf()));
            serialized.HumanBoneTPoseResetMask.AddRange(HumanBoneTPoseResetMask);
            return serialized;
        }

        /// <summary>
        /// Fills the existing collections in place. Calling it again on the same instance with the
        /// same keys makes Dictionary.Add throw, while the HashSet silently skips repeated names.
        /// </summary>
        public void FromProtobuf(Protobuf.Avatar serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;
            foreach (var pair in serialized.HumanBoneMap)
            {
                HumanBoneMap.Add(pair.Key, new ResolvedBoneId(pair.Value));
            }
            foreach (var pair in serialized.SkeletonBoneMap)
            {
                var transform = new Transform();
                // Transforms are decoded with the schema version the file was written with, not
                // the current one.
                transform.FromProtobuf(serialized.AssetHeader.SchemaVersion, pair.Value);
                SkeletonBoneMap.Add(new ResolvedBoneId(pair.Key), transform);
            }
            foreach (var pair in serialized.HumanBoneTPoseResetMask)
            {
                HumanBoneTPoseResetMask.Add(pair);
            }
        }
    }
}
