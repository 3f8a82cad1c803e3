/*
 * Pairs a MeshOverrideCondition with a mesh id and converts the pair to and from
 * Protobuf.MeshOverrideEntry, or deep-copies it.
 */
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;

namespace CyveZo.Common.AssetTypes
{
    public sealed class MeshOverrideEntry: IProtobufConvertibleObject<Protobuf.MeshOverrideEntry>
    {
        public MeshOverrideCondition Condition { get; set; }
        public string MeshId { get; set; }

        public Protobuf.MeshOverrideEntry ToProtobuf()
        {
            var o = new Protobuf.MeshOverrideEntry
            {
                Condition = Condition.ToProtobuf(),
                MeshId = MeshId,
            };
            
            return o;
        }

        public void FromProtobuf(int schemaVersion, Protobuf.MeshOverrideEntry serialized)
        {
            Condition = new MeshOverrideCondition();
            // A message with no condition set gives null here; substituting an empty message
            // leaves Condition non-null with two empty flag arrays, which ToProtobuf and CloneDeep
            // depend on since both dereference Condition.
            Condition.FromProtobuf(schemaVersion, serialized.Condition ?? new Protobuf.MeshOverrideCondition());
            MeshId = serialized.MeshId;
        }

        public MeshOverrideEntry CloneDeep()
        {
            return new MeshOverrideEntry
            {
                Condition = Condition.CloneDeep(),
                MeshId = MeshId,
            };
        }
    }
}
