/*
 * Builds unresolved meshes from Unity meshes, skinned or not, and turns one into a resolved mesh.
 * The skinned path converts bones through MeshBoneConversionUtil and can swap one bone for the
 * part-origin bone; the non-skinned path binds every vertex fully to a single placeholder bone
 * with an identity bindpose. Both take blend shapes and submeshes from the conversion utilities
 * and drop vertex colors unless asked to keep them. ToResolvedShallow shares every array except
 * the bone names.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyveZo.Common.Types
{
    public sealed class UnresolvedMesh : Mesh<UnresolvedBoneId>
    {
        public static UnresolvedMesh FromUnityMesh(
            Mesh mesh,
            IEnumerable<string> submeshKeys,
            string[] originalBoneNames,
            Dictionary<string, string> physicalToCompatKey,
            bool dropBlendShapeNormals,
            bool preserveColorBuffer,
            Dictionary<string, UnresolvedBoneId> additionalBoneMap,
            UnresolvedBoneId partOriginParentBoneId)
        {
            // Weights, bindposes and bone names come back as one matched set, so their indices
            // line up with one another.
            MeshBoneConversionUtil.ConvertBones(
                mesh.boneWeights, mesh.bindposes, originalBoneNames, additionalBoneMap,
                out var newBoneWeights, out Matrix4x4[] newBindposes, out var newBoneNames
            );

            // パーツ中心用ボーンは最も親のボーンの親にあたる座標に配置しているため、
            // 当時最も親のボーンをパーツ中心用ボーンに置き換える必要がある
            if (partOriginParentBoneId != null)
            {
                // Every matching entry is replaced in place while the weights keep their indices,
                // so vertices bound to that bone now follow the part-origin bone instead.
                for (int i = 0; i < newBoneNames.Length; i++)
                {
                    if (newBoneNames[i] == partOriginParentBoneId)
                        newBoneNames[i] = PartOrigin.partOriginBoneId;
                }
            }

            var blendShapes = MeshBlendShapeConversionUtil.ConvertBlendShapes(mesh, physicalToCompatKey, dropBlendShapeNormals);
            var submeshes = MeshSubmeshConversionUtil.ConvertSubmeshes(mesh, submeshKeys);
            var bounds = mesh.bounds;

            // Unity's mesh getters return copies, so these arrays are not tied to the source mesh;
            // when colors are not kept, Colors is an empty array rather than null.
            return new UnresolvedMesh()
            {
                Vertices = mesh.vertices,
                Normals = mesh.normals,
                Tangents = mesh.tangents,
                Colors = preserveColorBuffer ? mesh.colors : new Color[] { },
                UV = mesh.uv,
                UV2 = mesh.uv2,
                UV3 = mesh.uv3,
                UV4 = mesh.uv4,
                UV5 = mesh.uv5,
                UV6 = mesh.uv6,
                UV7 = mesh.uv7,
                UV8 = mesh.uv8,
                BoneWeights = newBoneWeights,
                BlendShapes = blendShapes,
                Submeshes = submeshes,
                BoneNames = newBoneNames,
                Bindposes = newBindposes,
                Bounds = bounds,
            };
        }

        public static UnresolvedMesh FromNonSkinnedUnityMesh(UnityEngine.Mesh mesh,
            IEnumerable<string> submeshKeys,
            string placeholderBoneName,
            Dictionary<string, string> physicalToCompatKey,
            bool dropBlendShapeNormals,
            bool preserveColorBuffer)
        {
            var blendShapes = MeshBlendShapeConversionUtil.ConvertBlendShapes(mesh, physicalToCompatKey, dropBlendShapeNormals);
            var submeshes = MeshSubmeshConversionUtil.ConvertSubmeshes(mesh, submeshKeys);
            var bounds = mesh.bounds;

            // The vertex count is read from a copy of the vertex array, and a second copy is taken
            // for Vertices below.
            int length = mesh.vertices.Length;
            var boneWeights = new BoneWeight[length];
            // Every vertex is bound to bone 0 with weight 1 and the other slots zeroed, which with
            // the identity bindpose keeps vertices in place relative to the placeholder bone.
            for (int i = 0; i < length; i++)
            {
                boneWeights[i].boneIndex0 = 0;
                boneWeights[i].boneIndex1 = 0;
                boneWeights[i].boneIndex2 = 0;
                boneWeights[i].boneIndex3 = 0;
                boneWeights[i].weight0 = 1f;
                boneWeights[i].weight1 = 0f;
                boneWeights[i].weight2 = 0f;
                boneWeights[i].weight3 = 0f;
            }

            return new UnresolvedMesh()
            {
                Vertices = mesh.vertices,
                Normals = mesh.normals,
                Tangents = mesh.tangents,
                Colors = preserveColorBuffer ? mesh.colors : new UnityEngine.Color[] { },
                UV = mesh.uv,
                UV2 = mesh.uv2,
                UV3 = mesh.uv3,
                UV4 = mesh.uv4,
                UV5 = mesh.uv5,
                UV6 = mesh.uv6,
                UV7 = mesh.uv7,
                UV8 = mesh.uv8,
                BoneWeights = boneWeights,
                BlendShapes = blendShapes,
                Submeshes = submeshes,
                BoneNames = new [] { new UnresolvedBoneId(placeholderBoneName) },
                Bindposes = new [] { Matrix4x4.identity },
                Bounds = bounds,
            };
        }

        /// <summary>
        /// Only BoneNames is a new array; every other array is shared with this mesh. Additional
        /// names become transferableId plus "_" plus the unprefixed name, and the others keep their
        /// value; a null or empty transferableId throws as soon as one name is converted, while a
        /// null BoneNames gives null.
        /// </summary>
        public ResolvedMesh ToResolvedShallow(string transferableId)
        {
            return new ResolvedMesh()
            {
                Vertices = this.Vertices,
                Normals = this.Normals,
                Tangents = this.Tangents,
                Colors = this.Colors,
                UV = this.UV,
                UV2 = this.UV2,
                UV3 = this.UV3,
                UV4 = this.UV4,
                UV5 = this.UV5,
                UV6 = this.UV6,
                UV7 = this.UV7,
                UV8 = this.UV8,
                BoneWeights = this.BoneWeights,
                BlendShapes = this.BlendShapes,
                Submeshes = this.Submeshes,
                BoneNames = this.BoneNames?.Select(boneName => boneName.ToResolvedAdditional(transferableId)).ToArray(),
                Bindposes = this.Bindposes,
                Bounds = this.Bounds,
            };
        }
    }
}
