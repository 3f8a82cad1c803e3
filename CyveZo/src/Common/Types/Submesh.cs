/*
 * A named index list with its topology, convertible to two protobuf messages: one with the indices
 * as a repeated int field and one with them packed into a byte string. The raw form is implemented
 * explicitly, so callers reach it by casting to IProtobufConvertibleObject<RawSubmesh>. Each
 * FromProtobuf overwrites all three properties and ignores schemaVersion.
 */
using System.Linq;
using Google.Protobuf;
using UnityEngine;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using CyveZo.Unsafe;
using MeshTopology = UnityEngine.MeshTopology;

namespace CyveZo.Common.Types
{
    public sealed class Submesh
        : IProtobufConvertibleObject<Protobuf.Submesh>
        , IProtobufConvertibleObject<RawSubmesh>
    {
        public string SubmeshKey { get; set; }
        public MeshTopology MeshTopology { get; set; }
        public int[] Indices { get; set; }

        /// <summary>
        /// The index array is copied, so the clone's indices can be edited independently; a null
        /// Indices throws.
        /// </summary>
        public Submesh CloneDeep()
        {
            return new Submesh()
            {
                SubmeshKey = this.SubmeshKey,
                MeshTopology = this.MeshTopology,
                Indices = this.Indices.ToArray(),
            };
        }

        public Protobuf.Submesh ToProtobuf()
        {
            var submesh = new Protobuf.Submesh()
            {
                SubmeshKey = SubmeshKey,
                MeshTopology = MeshTopology.ToVRoid(),
            };
            // Repeated fields on generated Google.Protobuf messages are read-only properties, so
            // the indices are added after construction instead of in the initializer.
            submesh.Indices.AddRange(Indices);

            return submesh;
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Submesh serialized)
        {
            SubmeshKey = serialized.SubmeshKey;
            MeshTopology = serialized.MeshTopology.ToUnity();
            Indices = serialized.Indices.ToArray();
        }

        RawSubmesh IProtobufConvertibleObject<RawSubmesh>.ToProtobuf()
        {
            return new RawSubmesh()
            {
                SubmeshKey = SubmeshKey,
                MeshTopology = MeshTopology.ToVRoid(),
                Indices = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Indices)),
            };
        }

        void IProtobufConvertibleObject<RawSubmesh>.FromProtobuf(int schemaVersion, RawSubmesh serialized)
        {
            SubmeshKey = serialized.SubmeshKey;
            MeshTopology = serialized.MeshTopology.ToUnity();
            // ToByteArray copies the ByteString's buffer before it is converted back into an int
            // array.
            Indices = UnsafeArrayConversionUtil.ConvertFromBytes<int>(serialized.Indices.ToByteArray());
        }
    }
}
