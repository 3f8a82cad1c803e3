/*
 * Converts a mesh asset between its in-memory form, an UnresolvedMesh plus a resource name, and
 * the Protobuf.Mesh message. Writing stamps the header with the current schema version and stores
 * each vertex attribute array as a raw byte blob. It also writes blend shapes, submeshes, paired
 * bone names and bindposes, and bounds. Reading checks the header's schema version and picks one
 * of two decoders: the raw byte layout for version 3 and above, or the older typed vertex
 * attribute fields below that. Both decoders replace Mesh with a new UnresolvedMesh instead of
 * filling the existing one.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.Common.Types.Serializable;
using CyveZo.Unsafe;

namespace CyveZo.Common.AssetTypes
{
    public sealed class MeshAsset : IProtobufConvertibleAsset<Protobuf.Mesh>
    {
        public string ResourceName { get; set; }

        public UnresolvedMesh Mesh { get; set; }

        /// <summary>
        /// The id passed in is stored only in the header; nothing in the mesh data itself carries
        /// it.
        /// </summary>
        public Protobuf.Mesh ToProtobuf(string id)
        {
            var mesh = new Protobuf.Mesh();
            // FromProtobuf later compares this schema version with 3 to choose which decoder reads
            // the message.
            mesh.AssetHeader = new Protobuf.AssetHeader
            {
                SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                Id = id,
                ResourceName = ResourceName,
            };
            // Each attribute array is converted to bytes and copied into a ByteString, so the
            // message holds its own copy; only these raw fields are filled, never the typed
            // VertexAttributes that DeserializeVersion1 reads.
            mesh.RawVertexAttributes = new Protobuf.RawVertexAttributes();
            mesh.RawVertexAttributes.Vertices = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.Vertices));
            mesh.RawVertexAttributes.Normals = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.Normals));
            mesh.RawVertexAttributes.Tangents = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.Tangents));
            mesh.RawVertexAttributes.Colors = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.Colors));
            mesh.RawVertexAttributes.Uv = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.UV));
            mesh.RawVertexAttributes.Uv2 = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.UV2));
            mesh.RawVertexAttributes.Uv3 = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.UV3));
            mesh.RawVertexAttributes.Uv4 = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.UV4));
            mesh.RawVertexAttributes.Uv5 = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.UV5));
            mesh.RawVertexAttributes.Uv6 = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.UV6));
            mesh.RawVertexAttributes.Uv7 = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.UV7));
            mesh.RawVertexAttributes.Uv8 = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.UV8));
            mesh.RawVertexAttributes.BoneWeights = ByteString.CopyFrom(UnsafeArrayConversionUtil.ConvertToBytes(Mesh.BoneWeights));
            // The casts select the RawBlendShape and RawSubmesh forms of each element's
            // conversion, matching the raw lists that DeserializeVersion3 reads back.
            mesh.RawBlendShape.AddRange(Mesh.BlendShapes.Select(blendShape => ((IProtobufConvertibleObject<Protobuf.RawBlendShape>)blendShape).ToProtobuf()));
            mesh.RawSubmesh.AddRange(Mesh.Submeshes.Select(submesh => ((IProtobufConvertibleObject<Protobuf.RawSubmesh>)submesh).ToProtobuf()));
            // Bone names and bindposes are paired by position into one SkinningBone each, with the
            // name taken from the id's Value, so the two arrays are expected to line up index by
            // index.
            mesh.SkinningBones.AddRange(EnumeratorUtil.Zip(Mesh.BoneNames, Mesh.Bindposes, (boneName, bindpose) => new Protobuf.SkinningBone
            {
                BoneName = boneName.Value,
                Bindpose = SerializableTypeConversionUtil.ToVRoid(bindpose),
            }));
            mesh.Bounds = SerializableTypeConversionUtil.ToVRoid(Mesh.Bounds);

            return mesh;
        }

        /// <summary>
        /// For example, a header with SchemaVersion 2 goes to DeserializeVersion1, while 3 or 4
        /// goes to DeserializeVersion3; both decoders are public, so a direct call skips this
        /// check.
        /// </summary>
        public void FromProtobuf(Protobuf.Mesh serialized)
        {
            if (serialized.AssetHeader.SchemaVersion >= 3)
            {
                DeserializeVersion3(serialized);
            }
            else
            {
                DeserializeVersion1(serialized);
            }
        }

        /// <summary>
        /// Reads the older layout, where each vertex attribute is a typed message field turned into
        /// a Unity array by ToUnity, and blend shapes and submeshes come from the BlendShapes and
        /// Submeshes lists rather than the raw ones.
        /// </summary>
        public void DeserializeVersion1(Protobuf.Mesh serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;
            Mesh = new UnresolvedMesh();
            Mesh.Vertices = serialized.VertexAttributes.Vertices.ToUnity();
            Mesh.Normals = serialized.VertexAttributes.Normals.ToUnity();
            Mesh.Tangents = serialized.VertexAttributes.Tangents.ToUnity();
            Mesh.Colors = serialized.VertexAttributes.Colors.ToUnity();
            Mesh.UV = serialized.VertexAttributes.Uv.ToUnity();
            Mesh.UV2 = serialized.VertexAttributes.Uv2.ToUnity();
            Mesh.UV3 = serialized.VertexAttributes.Uv3.ToUnity();
            Mesh.UV4 = serialized.VertexAttributes.Uv4.ToUnity();
            Mesh.UV5 = serialized.VertexAttributes.Uv5.ToUnity();
            Mesh.UV6 = serialized.VertexAttributes.Uv6.ToUnity();
            Mesh.UV7 = serialized.VertexAttributes.Uv7.ToUnity();
            Mesh.UV8 = serialized.VertexAttributes.Uv8.ToUnity();
            Mesh.BoneWeights = serialized.VertexAttributes.BoneWeights.ToUnity();
            Mesh.BlendShapes = serialized.BlendShapes
                .Select(blendShape =>
                {
                    var u = new BlendShape();
                    // The header's schema version is passed down so each blend shape and submesh
                    // is decoded under the same version as the mesh.
                    u.FromProtobuf(serialized.AssetHeader.SchemaVersion, blendShape);
                    return u;
                }).ToArray();
            Mesh.Submeshes = serialized.Submeshes.Select(submesh =>
            {
                var u = new Submesh();
                u.FromProtobuf(serialized.AssetHeader.SchemaVersion, submesh);
                return u;
            }).ToArray();
            // Names and bindposes are both projected from the same SkinningBones list, so the two
            // arrays always have equal length and matching order.
            Mesh.BoneNames = serialized.SkinningBones
                .Select(skinningBone => new UnresolvedBoneId(skinningBone.BoneName)).ToArray();
            Mesh.Bindposes = serialized.SkinningBones
                .Select(skinningBone => skinningBone.Bindpose.ToUnity()).ToArray();
            Mesh.Bounds = serialized.Bounds.ToUnity();
        }

        /// <summary>
        /// Reads the layout ToProtobuf writes: raw byte blobs for vertex attributes plus the
        /// RawBlendShape and RawSubmesh lists; skinning bones and bounds are read exactly as in
        /// DeserializeVersion1.
        /// </summary>
        public void DeserializeVersion3(Protobuf.Mesh serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;
            Mesh = new UnresolvedMesh();
            // Each type argument must match the element type written for that field: Vector3 for
            // vertices and normals, Vector4 for tangents, Color, Vector2 for all eight UV
            // channels, and BoneWeight; a mismatch would split the bytes into the wrong elements.
            Mesh.Vertices = UnsafeArrayConversionUtil.ConvertFromBytes<Vector3>(serialized.RawVertexAttributes.Vertices.ToByteArray());
            Mesh.Normals = UnsafeArrayConversionUtil.ConvertFromBytes<Vector3>(serialized.RawVertexAttributes.Normals.ToByteArray());
            Mesh.Tangents = UnsafeArrayConversionUtil.ConvertFromBytes<Vector4>(serialized.RawVertexAttributes.Tangents.ToByteArray());
            Mesh.Colors = UnsafeArrayConversionUtil.ConvertFromBytes<Color>(serialized.RawVertexAttributes.Colors.ToByteArray());
            Mesh.UV = UnsafeArrayConversionUtil.ConvertFromBytes<Vector2>(serialized.RawVertexAttributes.Uv.ToByteArray());
            Mesh.UV2 = UnsafeArrayConversionUtil.ConvertFromBytes<Vector2>(serialized.RawVertexAttributes.Uv2.ToByteArray());
            Mesh.UV3 = UnsafeArrayConversionUtil.ConvertFromBytes<Vector2>(serialized.RawVertexAttributes.Uv3.ToByteArray());
            Mesh.UV4 = UnsafeArrayConversionUtil.ConvertFromBytes<Vector2>(serialized.RawVertexAttributes.Uv4.ToByteArray());
            Mesh.UV5 = UnsafeArrayConversionUtil.ConvertFromBytes<Vector2>(serialized.RawVertexAttributes.Uv5.ToByteArray());
            Mesh.UV6 = UnsafeArrayConversionUtil.ConvertFromBytes<Vector2>(serialized.RawVertexAttributes.Uv6.ToByteArray());
            Mesh.UV7 = UnsafeArrayConversionUtil.ConvertFromBytes<Vector2>(serialized.RawVertexAttributes.Uv7.ToByteArray());
            Mesh.UV8 = UnsafeArrayConversionUtil.ConvertFromBytes<Vector2>(serialized.RawVertexAttributes.Uv8.ToByteArray());
            Mesh.BoneWeights = UnsafeArrayConversionUtil.ConvertFromBytes<BoneWeight>(serialized.RawVertexAttributes.BoneWeights.ToByteArray());
            // As in ToProtobuf, the cast picks the RawBlendShape conversion; the same holds for
            // RawSubmesh below.
            Mesh.BlendShapes = serialized.RawBlendShape
                .Select(rawBlendShape => {
                    var u = new BlendShape();
                    ((IProtobufConvertibleObject<Protobuf.RawBlendShape>)u).FromProtobuf(serialized.AssetHeader.SchemaVersion, rawBlendShape);
                    return u;
                }).ToArray();
            Mesh.Submeshes = serialized.RawSubmesh.Select(newSubmesh =>
            {
                var u = new Submesh();
                ((IProtobufConvertibleObject<Protobuf.RawSubmesh>)u).FromProtobuf(serialized.AssetHeader.SchemaVersion, newSubmesh);
                return u;
            }).ToArray();
            Mesh.BoneNames = serialized.SkinningBones
                .Select(skinningBone => new UnresolvedBoneId(skinningBone.BoneName)).ToArray();
            Mesh.Bindposes = serialized.SkinningBones
                .Select(skinningBone => skinningBone.Bindpose.ToUnity()).ToArray();
            Mesh.Bounds = serialized.Bounds.ToUnity();
        }
    }
}
