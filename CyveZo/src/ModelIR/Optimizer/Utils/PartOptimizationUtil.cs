/*
 * Merges several skinned source parts into new destination parts that use a reduced skeleton.
 * Optimize first passes each source mesh, with the original skeleton, to SkinningUtil.Bake. It
 * then reduces the skeleton and maps every original bone to itself or to its nearest kept
 * ancestor. For each destination, a vertex dictionary numbers every source vertex that its
 * referenced submeshes use, exactly once. Every attribute, bone weight, blend shape delta and
 * submesh index is then copied or remapped through that dictionary, so it must be built before
 * anything else. Materials, additional skeletons and attachment delegates are gathered in the same
 * reference order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.ModelIR.Attachment;
using CyveZo.ModelIR.Context.State;

namespace CyveZo.ModelIR.Optimizer.Utils
{
    public static class PartOptimizationUtil
    {
        // 最適化対象の情報をまとめたクラス
        public class PartOptimizationInfo
        {
            /// <summary>
            /// Source parts; a part's position in this array is the sourcePartIndex, meshIndex and
            /// sourceMeshIndex used throughout, because the baked mesh array is built parallel to
            /// it.
            /// </summary>
            public IPartState[] parts;
            /// <summary>
            /// Original skeleton: every source mesh is baked against it, and it is what gets
            /// reduced into the returned skeleton.
            /// </summary>
            public ResolvedSkeleton skeleton;
            /// <summary>
            /// Handed unchanged to SkeletonOptimizationUtil.Optimize; the bone map below assumes
            /// the root bone survives that step.
            /// </summary>
            public Func<ResolvedBoneId, bool> bonePreservePredicate;
            /// <summary>
            /// Each entry yields one output part, in this order.
            /// </summary>
            public DestinationPartInfo[] destinationParts;
        }

        /// <summary>
        /// Points a destination at one source part by index. A repeated index adds that part's
        /// submeshes and materials again, while its vertices are still stored only once.
        /// </summary>
        public class PartReferenceInfo
        {
            public int sourcePartIndex;

            /// <summary>
            /// The mesh index and the part index are the same number because the baked meshes are
            /// kept parallel to the parts array.
            /// </summary>
            public PartReferenceInfo(int sourceMeshIndex)
            {
                this.sourcePartIndex = sourceMeshIndex;
            }
        }

        /// <summary>
        /// Describes one output part: meshName becomes its Id, the references pick the source parts
        /// to merge in order, and the two blend shape tables drive baking.
        /// </summary>
        public class DestinationPartInfo
        {
            public string meshName;
            public PartReferenceInfo[] submeshReferenceInfos;
            /// <summary>
            /// Weights baked into the base vertices, normals and tangents; must be non-null,
            /// because LINQ's Where throws on a null source.
            /// </summary>
            public BlendShapeKey[] defaultBlendShapeKeys;
            /// <summary>
            /// Each entry becomes one output blend shape whose CompatKey is the dictionary key; its
            /// array gives the weights for baking the shaped geometry.
            /// </summary>
            public Dictionary<string, BlendShapeKey[]> blendShapeKeys;

            public DestinationPartInfo(
                string meshName,
                PartReferenceInfo[] submeshReferenceInfos,
                BlendShapeKey[] defaultBlendShapeKeys,
                Dictionary<string, BlendShapeKey[]> blendShapeKeys)
            {
                this.meshName = meshName;
                this.submeshReferenceInfos = submeshReferenceInfos;
                this.defaultBlendShapeKeys = defaultBlendShapeKeys;
                this.blendShapeKeys = blendShapeKeys;
            }
        }

        /// <summary>
        /// One weight for one source mesh: sourceMeshIndex picks the baked mesh, and the key with
        /// its weight is passed to BlendShapeUtil as a pair.
        /// </summary>
        public class BlendShapeKey
        {
            public int sourceMeshIndex;
            public string blendShapeCompatKey;
            public float blendShapeWeight;
        }

        // グローバル頂点番号
        private struct GlobalVertexIndex : IEquatable<GlobalVertexIndex>
        {
            /// <summary>
            /// Index into the baked mesh array (equal to the source part index); vertexIndex is the
            /// vertex's position inside that mesh.
            /// </summary>
            public int meshIndex;
            public int vertexIndex;

            public GlobalVertexIndex(int meshIndex, int vertexIndex)
            {
                this.meshIndex = meshIndex;
                this.vertexIndex = vertexIndex;
            }

            /// <summary>
            /// Dictionary lookups on the vertex table compare both fields, so the same vertex
            /// number in two meshes counts as two distinct vertices.
            /// </summary>
            public bool Equals(GlobalVertexIndex other)
            {
                return meshIndex == other.meshIndex &&
                           vertexIndex == other.vertexIndex;
            }

            public int GetHashCode()
            {
                return meshIndex.GetHashCode() ^ vertexIndex.GetHashCode();
            }
        }


        // 最適化処理
        public static (IPartState[], ResolvedSkeleton) Optimize(
            PartOptimizationInfo partOptimizationInfo)
        {
            // eval bake first
            var bakedMeshes = partOptimizationInfo.parts
                .Select(partState => partState.GetMeshState().GetMesh())
                .Select(mesh => SkinningUtil.Bake(mesh, partOptimizationInfo.skeleton))
                .ToArray();

            // skeleton optimization
            var optimizedSkeleton = SkeletonOptimizationUtil
                .Optimize(
                    partOptimizationInfo.skeleton,
                    partOptimizationInfo.bonePreservePredicate);

            // bone map
            var boneMap = GetBoneMap(
                partOptimizationInfo.skeleton,
                optimizedSkeleton);

            // material
            var materials = partOptimizationInfo.parts
                .Select(part => part.GetMaterialStates().ToArray())
                .ToArray();

            // additionalskeletons
            var additionalSkeletons = partOptimizationInfo.parts
                .Select(part => part.GetAdditionalSkeletons()
                    .Select(skeleton => skeleton).ToArray())
                .ToArray();

            // attachment
            var attachmentDelegates = partOptimizationInfo.parts
                .Select(part => part.GetAttachmentDelegates().ToArray())
                .ToArray();

            // 再構築作業
            // Mesh
            // Material
            // Skeleton
            var dstParts = partOptimizationInfo.destinationParts
                .Select(destinationPartInfo =>
                {
                    // The lambda runs once per destination and only reads the shared arrays
                    // computed above, which are all indexed by source part index.
                    var dstPartName = destinationPartInfo.meshName;
                    var submeshReferenceInfos = destinationPartInfo.submeshReferenceInfos;
                    var defaultBlendShapeKeys = destinationPartInfo.defaultBlendShapeKeys;
                    var blendShapeKeys = destinationPartInfo.blendShapeKeys;

                    // mesh reconstruction
                    var meshes = ReconstructMesh(
                        dstPartName: dstPartName,
                        meshes: bakedMeshes,
                        submeshReferenceInfos: submeshReferenceInfos,
                        defaultBlendShapeKeys: defaultBlendShapeKeys,
                        blendShapeKeys: blendShapeKeys,
                        optimizedSkeleton: optimizedSkeleton,
                        boneMap: boneMap);

                    // A fresh GUID cache id and Revision 1 mark the merged mesh as new content;
                    // ToUnresolved converts the resolved mesh for storage in the state.
                    var dstMesh = new UnresolvedMeshState()
                    {
                        Mesh = meshes.ToUnresolved(),
                        CacheId = Guid.NewGuid().ToString("N"),
                        Revision = 1
                    };

                    // Material, skeleton and delegate lists are flattened in reference order, the
                    // same order CollectSubmesh walks the source submeshes.
                    var dstMaterialStates = CollectMaterialStates(
                        materialStates: materials,
                        partReferenceInfos: submeshReferenceInfos);

                    var dstAdditionalSkeletonStates = CollectAdditionalSkeletonStates(
                        additionalSkeletonStates: additionalSkeletons,
                        partReferenceInfos: submeshReferenceInfos);

                    var dstAttachmentDelegateStates = CollectAttachmentDelegateStates(
                        attachmentDelegateStates: attachmentDelegates,
                        partReferenceInfos: submeshReferenceInfos);

                    // Marker is always null and TransferableId is always "Base" for every merged
                    // part.
                    return new DefaultPartState()
                    {
                        Id = dstPartName,
                        MeshState = dstMesh,
                        MaterialStates = dstMaterialStates,
                        AdditionalSkeletons = dstAdditionalSkeletonStates,
                        AttachmentDelegates = dstAttachmentDelegateStates,
                        CacheId = Guid.NewGuid().ToString("N"),
                        Revision = 1,
                        Marker = null,
                        TransferableId = "Base"
                    };
                }).ToArray();

            // The parts' BoneNames and Bindposes refer to optimizedSkeleton, so the two must be
            // used together.
            return (dstParts, optimizedSkeleton);
        }

        /// <summary>
        /// Example: original Root→A→B→C with kept {Root, A, C} gives Root→Root, A→A, B→A, C→C; if C
        /// were also removed, C→A.
        /// </summary>
        private static Dictionary<ResolvedBoneId, ResolvedBoneId> GetBoneMap(
            ResolvedSkeleton originalSkeleton,
            ResolvedSkeleton optimizedSkeleton)
        {
            // Only set membership is needed from the reduced skeleton, not its shape.
            var optimizedSkeletonBones = CollectBones(optimizedSkeleton);
            return CreateOriginalSkeletonBoneMap(originalSkeleton, optimizedSkeletonBones);
        }

        /// <summary>
        /// Depth-first walk from the root; a null root yields an empty set.
        /// </summary>
        private static HashSet<ResolvedBoneId> CollectBones(ResolvedSkeleton skeleton)
        {
            var result = new HashSet<ResolvedBoneId>();
            CollectBonesAux(skeleton.RootBone, result);
            return result;
        }

        private static void CollectBonesAux(ResolvedBone bone, HashSet<ResolvedBoneId> result)
        {
            // recursive
            if (bone == null)
            {
                return;
            }

            result.Add(bone.Id);
            // Children is read through its Values, so every child is visited whatever key it is
            // stored under.
            foreach (var childBone in bone.Children.Values)
            {
                CollectBonesAux(childBone, result);
            }
        }

        // オリジナルスケルトンボーンが
        // 最適化スケルトンボーンに含まれているか
        // オリジナルスケルトンボーンが最適化スケルトンボーンに含まれていなければ
        // 含まれているボーンに最後に到達するまでオリジナルスケルトンボーンを遡って
        // オリジナルスケルトンボーンの親ボーン=含まれているボーンとなるように差し替えて
        // 辞書にして返す
        private static Dictionary<ResolvedBoneId, ResolvedBoneId> CreateOriginalSkeletonBoneMap(
            ResolvedSkeleton originalSkeleton,
            HashSet<ResolvedBoneId> optimizedSkeletonBones)
        {
            var boneMap = new Dictionary<ResolvedBoneId, ResolvedBoneId>();
            // The root starts with a null parent, so a removed root reaches the orphan branch and
            // throws.
            CreateOriginalSkeletonBoneMapAux(
                originalSkeleton.RootBone,
                optimizedSkeletonBones,
                null,
                boneMap);
            return boneMap;
        }

        /// <summary>
        /// A kept bone maps to itself and becomes the parent handed to its children; a removed one
        /// is passed to the orphan branch with the nearest kept ancestor.
        /// </summary>
        private static void CreateOriginalSkeletonBoneMapAux(
            ResolvedBone bone,
            HashSet<ResolvedBoneId> optimizedSkeletonBones,
            ResolvedBoneId parentId,
            Dictionary<ResolvedBoneId, ResolvedBoneId> skeletonBoneMap)
        {
            var boneId = bone.Id;
            // Dictionary.Add throws if the same bone id appears twice in the original tree.
            if (optimizedSkeletonBones.Contains(boneId))
            {
                // set mapping
                skeletonBoneMap.Add(boneId, boneId);

                // go forward recursive
                foreach (var childBone in bone.Children.Values)
                {
                    CreateOriginalSkeletonBoneMapAux(
                        childBone,
                        optimizedSkeletonBones,
                        boneId,
                        skeletonBoneMap);
                }
            }
            else
            {
                CreateOriginalSkeletonBoneMapAuxOrphaned(
                    bone,
                    optimizedSkeletonBones,
                    parentId,
                    skeletonBoneMap);
            }
        }

        /// <summary>
        /// Maps a removed bone to parentId, which is already its nearest kept ancestor. That same
        /// ancestor is passed down, so removed descendants collapse onto it and kept descendants
        /// map to themselves.
        /// </summary>
        private static void CreateOriginalSkeletonBoneMapAuxOrphaned(
            ResolvedBone bone,
            HashSet<ResolvedBoneId> optimizedSkeletonBones,
            ResolvedBoneId parentId,
            Dictionary<ResolvedBoneId, ResolvedBoneId> skeletonBoneMap)
        {
            // map parent
            if (parentId == null)
            {
                // Only a removed root has no kept ancestor to fall back on.
                throw new InvalidOperationException();
            }

            skeletonBoneMap.Add(bone.Id, parentId);

            // go forward recursive
            foreach (var childBone in bone.Children.Values)
            {
                CreateOriginalSkeletonBoneMapAux(
                    childBone,
                    optimizedSkeletonBones,
                    parentId,
                    skeletonBoneMap);
            }
        }

        /// <summary>
        /// Numbers referenced vertices densely in first-seen order. Example: references [2, 0],
        /// mesh 2 indices [5,6,5,7], mesh 0 indices [0,1] give (2,5)→0, (2,6)→1, (2,7)→2, (0,0)→3,
        /// (0,1)→4. Vertices no submesh index uses are dropped. meshSet holds the parts that gave
        /// at least one vertex.
        /// </summary>
        private static void CreateVertexDictionaryAndMeshSet(
            ResolvedMesh[] meshes,
            PartReferenceInfo[] submeshReferenceInfos,
            out Dictionary<GlobalVertexIndex, int> vertexDictionary,
            out HashSet<int> meshSet)
        {
            var vertexDictionaryResult = new Dictionary<GlobalVertexIndex, int>();
            var meshSetResult = new HashSet<int>();

            // Next output vertex number; after the loop it equals the dictionary's Count, which
            // sizes every attribute array.
            var incr = 0;
            foreach (var submeshReferenceInfo in submeshReferenceInfos)
            {
                var sourcePartIndex = submeshReferenceInfo.sourcePartIndex;
                var mesh = meshes[sourcePartIndex];
                foreach (var submesh in mesh.Submeshes)
                {
                    var indices = submesh.Indices;
                    foreach (var vertexIndex in indices)
                    {
                        var globalVertexIndex = new GlobalVertexIndex(
                            sourcePartIndex,
                            vertexIndex);

                        // Vertices shared between triangles or submeshes of one part get one
                        // output slot only.
                        if (!vertexDictionaryResult.ContainsKey(globalVertexIndex))
                        {
                            vertexDictionaryResult[globalVertexIndex] = incr;
                            incr++;

                            meshSetResult.Add(sourcePartIndex);
                        }
                    }
                }
            }

            vertexDictionary = vertexDictionaryResult;
            meshSet = meshSetResult;
        }

        /// <summary>
        /// Returns null when no source mesh has the channel, so the output omits it. This checks
        /// all source meshes, not only the referenced ones. Vertices from a mesh lacking the
        /// channel, or with too short an array, keep default(T). Example: UVs only on mesh 0 means
        /// mesh 1's vertices get (0,0).
        /// </summary>
        private static T[] CollectAttribute<T>(T[][] srcAttributes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            if (srcAttributes.All(x => x == null || x.Length == 0))
            {
                return null;
            }

            var dstAttributes = new T[vertexDict.Count];

            foreach (var pair in vertexDict)
            {
                var srcMeshIndex = pair.Key.meshIndex;
                var srcVertexIndex = pair.Key.vertexIndex;

                var dstVertexIndex = pair.Value;

                var srcAttribute = srcAttributes[srcMeshIndex];

                if (srcAttribute != null && srcVertexIndex < srcAttribute.Length)
                {
                    dstAttributes[dstVertexIndex] = srcAttribute[srcVertexIndex];
                }
            }

            return dstAttributes;
        }

        /// <summary>
        /// Same compaction as CollectAttribute, but each weight is rewritten with its source mesh's
        /// BoneNames into indices of the merged bone list; vertices without weights keep an
        /// all-zero BoneWeight.
        /// </summary>
        private static BoneWeight[] CollectBoneWeights(
            ResolvedMesh[] meshes,
            Dictionary<GlobalVertexIndex, int> vertexDict,
            Dictionary<ResolvedBoneId, int> boneToIndexDictionary)
        {
            var boneWeightSrcAttributes = meshes
                .Select(mesh => mesh.BoneWeights)
                .ToArray();

            // optimized skinned bone indices are set to attribute remapping params
            if (boneWeightSrcAttributes.All(x => x == null || x.Length == 0))
            {
                return null;
            }

            var dstAttributes = new BoneWeight[vertexDict.Count];

            foreach (var pair in vertexDict)
            {
                var srcMeshIndex = pair.Key.meshIndex;
                var srcVertexIndex = pair.Key.vertexIndex;

                var dstVertexIndex = pair.Value;

                var srcAttribute = boneWeightSrcAttributes[srcMeshIndex];
                var srcMesh = meshes[srcMeshIndex];

                if (srcAttribute != null && srcVertexIndex < srcAttribute.Length)
                {
                    var boneWeight = srcAttribute[srcVertexIndex];
                    dstAttributes[dstVertexIndex] = ConvertBoneWeight(
                        boneWeight,
                        srcMesh.BoneNames,
                        boneToIndexDictionary);
                }
            }

            return dstAttributes;
        }

        /// <summary>
        /// Gathers the source bones that carry positive weight on at least one kept vertex. Meshes
        /// without weights, or with too short weight arrays, contribute nothing.
        /// </summary>
        private static ResolvedBoneId[] CollectSkinnedBones(
            ResolvedMesh[] meshes,
            Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var boneSetResult = new HashSet<ResolvedBoneId>();

            foreach (var pair in vertexDict)
            {
                var srcMeshIndex = pair.Key.meshIndex;
                var srcVertexIndex = pair.Key.vertexIndex;

                var srcMesh = meshes[srcMeshIndex];
                var boneNames = srcMesh.BoneNames;
                if (srcMesh.BoneWeights == null || srcVertexIndex >= srcMesh.BoneWeights.Length)
                {
                    continue;
                }

                var boneWeight = srcMesh.BoneWeights[srcVertexIndex];

                CollectSkinnedBonesAux(boneNames, boneWeight, boneSetResult);
            }

            return boneSetResult.ToArray();
        }

        /// <summary>
        /// Zero-weight slots are skipped, so a bone used only with zero weight is not listed;
        /// ConvertBoneWeight relies on its lookup fallback for such slots.
        /// </summary>
        private static void CollectSkinnedBonesAux(
            ResolvedBoneId[] boneNames, BoneWeight boneWeight, HashSet<ResolvedBoneId> boneSet)
        {
            if (boneWeight.weight0 > 0.0f)
            {
                boneSet.Add(boneNames[boneWeight.boneIndex0]);
            }

            if (boneWeight.weight1 > 0.0f)
            {
                boneSet.Add(boneNames[boneWeight.boneIndex1]);
            }

            if (boneWeight.weight2 > 0.0f)
            {
                boneSet.Add(boneNames[boneWeight.boneIndex2]);
            }

            if (boneWeight.weight3 > 0.0f)
            {
                boneSet.Add(boneNames[boneWeight.boneIndex3]);
            }
        }


        /// <summary>
        /// The order matters. The vertex table comes first. Default-keyed vertices, normals and
        /// tangents must exist before CollectBlendShapes, which subtracts them. The bone index
        /// table must exist before CollectBoneWeights.
        /// </summary>
        private static ResolvedMesh ReconstructMesh(
            string dstPartName,
            ResolvedMesh[] meshes,
            PartReferenceInfo[] submeshReferenceInfos,
            BlendShapeKey[] defaultBlendShapeKeys,
            Dictionary<string, BlendShapeKey[]> blendShapeKeys,
            ResolvedSkeleton optimizedSkeleton,
            Dictionary<ResolvedBoneId, ResolvedBoneId> boneMap)
        {
            CreateVertexDictionaryAndMeshSet(
                meshes,
                submeshReferenceInfos,
                out var vertexDict,
                out var meshSet);

            // reconstruct attributes
            var dstMesh = new ResolvedMesh();

            // Collect Vertices and Bake it
            dstMesh.Vertices = BakeAndCollectVertices(meshes, defaultBlendShapeKeys, vertexDict);

            // Collect Normals and Bake it
            dstMesh.Normals = BakeAndCollectNormals(meshes, defaultBlendShapeKeys, vertexDict);

            // Collect Tangents and Bake it
            dstMesh.Tangents = BakeAndCollectTangents(meshes, defaultBlendShapeKeys, vertexDict);

            // Collect Colors
            dstMesh.Colors = CollectColors(meshes, vertexDict);

            // Collect UVs
            dstMesh.UV = CollectUV(meshes, vertexDict);
            // Each extra UV channel is compacted on its own and is null when no source mesh has
            // it.
            dstMesh.UV2 = CollectUV2(meshes, vertexDict);
            dstMesh.UV3 = CollectUV3(meshes, vertexDict);
            dstMesh.UV4 = CollectUV4(meshes, vertexDict);
            dstMesh.UV5 = CollectUV5(meshes, vertexDict);
            dstMesh.UV6 = CollectUV6(meshes, vertexDict);
            dstMesh.UV7 = CollectUV7(meshes, vertexDict);
            dstMesh.UV8 = CollectUV8(meshes, vertexDict);

            // Collect skinned bone list from vertex dictionary
            var srcSkinnedBones = CollectSkinnedBones(meshes, vertexDict);

            // Re-mapped bone indices
            // In this time, duplicate bones will be included
            var optimizedSkinnedBones = srcSkinnedBones
                .Select(bone => boneMap[bone])
                .Distinct()
                .ToArray();

            // make mapping table srcBone -> optimizedSkinnedBoneIndex
            var boneToIndexDictionary = srcSkinnedBones
                .ToDictionary(
                    bone => bone,
                    bone => Array.IndexOf(optimizedSkinnedBones, boneMap[bone]));

            // Bind poses are built in optimizedSkinnedBones order. Example: source bones [B, A, C]
            // with B→A give optimized [A, C] and the table B→0, A→0, C→1.
            var bindPoses = SkinningUtil
                .GetWorldToLocalMatrices(optimizedSkinnedBones, optimizedSkeleton);

            // Weights of bones that collapse onto the same kept bone are summed into one slot
            // here.
            dstMesh.BoneWeights = CollectBoneWeights(
                meshes,
                vertexDict,
                boneToIndexDictionary);

            // Expand new bounds from source meshes and replace it
            dstMesh.Bounds = CollectBounds(meshes, submeshReferenceInfos);

            // Collect blend shapes and overwrite it
            dstMesh.BlendShapes = CollectBlendShapes(
                meshes,
                blendShapeKeys,
                vertexDict,
                dstMesh.Vertices,
                dstMesh.Normals,
                dstMesh.Tangents);

            // Collect submesh information
            dstMesh.Submeshes = CollectSubmesh(
                meshes,
                submeshReferenceInfos,
                vertexDict);

            // Bone weight indices are positions in this array, and Bindposes uses the same order.
            dstMesh.BoneNames = optimizedSkinnedBones;

            dstMesh.Bindposes = bindPoses;

            // The resolved mesh is converted with ToUnresolved by Optimize.
            return dstMesh; // apply caller side
        }

        /// <summary>
        /// Example: slots B 0.5, A 0.3, C 0.2 and an unlisted bone 0 map to [0,0,1,0]. The table
        /// becomes [0.8, 0.2], giving slot0 = index 0 weight 0.8, slot1 = index 1 weight 0.2, and
        /// the rest zero.
        /// </summary>
        private static BoneWeight ConvertBoneWeight(
            BoneWeight oldBoneWeight,
            ResolvedBoneId[] boneNames,
            Dictionary<ResolvedBoneId, int> boneToIndexDictionary)
        {
            // Every merged index from 0 to n−1 occurs as a value, so this count equals the merged
            // bone count and every looked-up index fits the table.
            var uniquedTableNum = boneToIndexDictionary.Values.Distinct().Count();

            var uniquedWeightTable = new float[uniquedTableNum];

            var newIndices = new int[4];

            newIndices[0] = LookupBoneIndex(boneToIndexDictionary, boneNames[oldBoneWeight.boneIndex0]);
            uniquedWeightTable[newIndices[0]] += oldBoneWeight.weight0;

            newIndices[1] = LookupBoneIndex(boneToIndexDictionary, boneNames[oldBoneWeight.boneIndex1]);
            uniquedWeightTable[newIndices[1]] += oldBoneWeight.weight1;

            newIndices[2] = LookupBoneIndex(boneToIndexDictionary, boneNames[oldBoneWeight.boneIndex2]);
            uniquedWeightTable[newIndices[2]] += oldBoneWeight.weight2;

            newIndices[3] = LookupBoneIndex(boneToIndexDictionary, boneNames[oldBoneWeight.boneIndex3]);
            uniquedWeightTable[newIndices[3]] += oldBoneWeight.weight3;

            // Distinct keeps first-appearance order and leaves at most four indices; unused slots
            // stay index 0 with weight 0.
            var uniquedIndices = newIndices.Distinct().ToArray();

            var dstBoneWeight = new BoneWeight();

            if (uniquedIndices.Length >= 1)
            {
                dstBoneWeight.boneIndex0 = uniquedIndices[0];
                dstBoneWeight.weight0 = uniquedWeightTable[uniquedIndices[0]];
            }

            if (uniquedIndices.Length >= 2)
            {
                dstBoneWeight.boneIndex1 = uniquedIndices[1];
                dstBoneWeight.weight1 = uniquedWeightTable[uniquedIndices[1]];
            }

            if (uniquedIndices.Length >= 3)
            {
                dstBoneWeight.boneIndex2 = uniquedIndices[2];
                dstBoneWeight.weight2 = uniquedWeightTable[uniquedIndices[2]];
            }

            if (uniquedIndices.Length >= 4)
            {
                dstBoneWeight.boneIndex3 = uniquedIndices[3];
                dstBoneWeight.weight3 = uniquedWeightTable[uniquedIndices[3]];
            }

            // normalize it again
            var sumOfWeights = dstBoneWeight.weight0 + dstBoneWeight.weight1 +
                               dstBoneWeight.weight2 + dstBoneWeight.weight3;

            // Rescales so the four weights sum to one, whatever total the source weights had.
            dstBoneWeight.weight0 /= sumOfWeights;
            dstBoneWeight.weight1 /= sumOfWeights;
            dstBoneWeight.weight2 /= sumOfWeights;
            dstBoneWeight.weight3 /= sumOfWeights;

            return dstBoneWeight;
        }

        // A bone absent from the table carries no positive weight, so its slot can share index 0.
        private static int LookupBoneIndex(
            Dictionary<ResolvedBoneId, int> boneToIndexDictionary,
            ResolvedBoneId bone)
        {
            return boneToIndexDictionary.TryGetValue(bone, out var index) ? index : 0;
        }

        /// <summary>
        /// Clones are made for each destination, so two destinations referencing one part get
        /// separate material objects.
        /// </summary>
        private static List<IMaterialState> CollectMaterialStates(
            IMaterialState[][] materialStates,
            PartReferenceInfo[] partReferenceInfos)
        {
            // 指定されたパーツの物質だけを我欲してディープコピーする
            // ディープコピーにより物質の参照関係を損ない物質の最適化を放棄する
            return partReferenceInfos
                .SelectMany(partReferenceInfo => materialStates[partReferenceInfo.sourcePartIndex])
                .Select(materialState => materialState.CloneDeep()).ToList();
        }

        /// <summary>
        /// Concatenated in reference order, so a repeated reference lists the same skeletons twice.
        /// </summary>
        private static List<UnresolvedSkeleton> CollectAdditionalSkeletonStates(
            UnresolvedSkeleton[][] additionalSkeletonStates,
            PartReferenceInfo[] partReferenceInfos)
        {
            return partReferenceInfos
                .SelectMany(partReferenceInfo =>
                    additionalSkeletonStates[partReferenceInfo.sourcePartIndex]).ToList();
        }

        /// <summary>
        /// Concatenated in reference order, like the skeletons above.
        /// </summary>
        private static List<IAttachmentDelegate> CollectAttachmentDelegateStates(
            IAttachmentDelegate[][] attachmentDelegateStates,
            PartReferenceInfo[] partReferenceInfos)
        {
            return partReferenceInfos
                .SelectMany(partReferenceInfo =>
                    attachmentDelegateStates[partReferenceInfo.sourcePartIndex]).ToList();
        }
        
        /// <summary>
        /// Every source mesh is baked, referenced or not, and each gets only the keys whose
        /// sourceMeshIndex equals its position. Example: keys {0,"smile",50} and {1,"blink",100}
        /// give mesh 0 smile at 50, mesh 1 blink at 100, and other meshes an empty table. The baked
        /// arrays are then compacted.
        /// </summary>
        private static Vector3[] BakeAndCollectVertices<BoneId>(
            Mesh<BoneId>[] meshes,
            BlendShapeKey[] blendShapeKeys,
            Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var bakedVerticesExpandMesh = meshes
                .Select((mesh, index) =>
                {
                    var blendShapeWeightTable = blendShapeKeys
                        .Where(blendShapeKey => blendShapeKey.sourceMeshIndex == index)
                        .Select(blendShapeKey =>
                            new KeyValuePair<string, float>(
                                blendShapeKey.blendShapeCompatKey,
                                blendShapeKey.blendShapeWeight));

                    return BlendShapeUtil.BakeVertices(mesh, blendShapeWeightTable);
                })
                .ToArray();

            return CollectAttribute(bakedVerticesExpandMesh, vertexDict);
        }

        /// <summary>
        /// Same per-mesh key selection as the vertex version, applied to normals.
        /// </summary>
        private static Vector3[] BakeAndCollectNormals<BoneId>(
            Mesh<BoneId>[] meshes,
            BlendShapeKey[] blendShapeKeys,
            Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var bakedNormalsExpandMesh = meshes
                .Select((mesh, index) =>
                {
                    var blendShapeWeightTable = blendShapeKeys
                        .Where(blendShapeKey => blendShapeKey.sourceMeshIndex == index)
                        .Select(blendShapeKey =>
                            new KeyValuePair<string, float>(
                                blendShapeKey.blendShapeCompatKey,
                                blendShapeKey.blendShapeWeight));

                    return BlendShapeUtil.BakeNormals(mesh, blendShapeWeightTable);
                })
                .ToArray();

            return CollectAttribute(bakedNormalsExpandMesh, vertexDict);
        }

        /// <summary>
        /// Same per-mesh key selection, applied to four-component tangents.
        /// </summary>
        private static Vector4[] BakeAndCollectTangents<BoneId>(
            Mesh<BoneId>[] meshes,
            BlendShapeKey[] blendShapeKeys,
            Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var bakedTangentsExpandMesh = meshes
                .Select((mesh, index) =>
                {
                    var blendShapeWeightTable = blendShapeKeys
                        .Where(blendShapeKey => blendShapeKey.sourceMeshIndex == index)
                        .Select(blendShapeKey =>
                            new KeyValuePair<string, float>(
                                blendShapeKey.blendShapeCompatKey,
                                blendShapeKey.blendShapeWeight));
                    return BlendShapeUtil.BakeTangents(mesh, blendShapeWeightTable);
                })
                .ToArray();

            return CollectAttribute(bakedTangentsExpandMesh, vertexDict);
        }

        /// <summary>
        /// Null when no source mesh has colors.
        /// </summary>
        private static Color[] CollectColors<BoneId>(
            Mesh<BoneId>[] meshes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var colorsExpandMesh = meshes.Select(mesh => mesh.Colors).ToArray();
            return CollectAttribute(colorsExpandMesh, vertexDict);
        }

        /// <summary>
        /// Unlike positions, UVs are copied without any blend shape baking.
        /// </summary>
        private static Vector2[] CollectUV<BoneId>(
            Mesh<BoneId>[] meshes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var uvsExpandMesh = meshes.Select(mesh => mesh.UV).ToArray();
            return CollectAttribute(uvsExpandMesh, vertexDict);
        }

        private static Vector2[] CollectUV2<BoneId>(
            Mesh<BoneId>[] meshes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var uvs2ExpandMesh = meshes.Select(mesh => mesh.UV2).ToArray();
            return CollectAttribute(uvs2ExpandMesh, vertexDict);
        }

        private static Vector2[] CollectUV3<BoneId>(
            Mesh<BoneId>[] meshes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var uvs3ExpandMesh = meshes.Select(mesh => mesh.UV3).ToArray();
            return CollectAttribute(uvs3ExpandMesh, vertexDict);
        }

        private static Vector2[] CollectUV4<BoneId>(
            Mesh<BoneId>[] meshes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var uvs4ExpandMesh = meshes.Select(mesh => mesh.UV4).ToArray();
            return CollectAttribute(uvs4ExpandMesh, vertexDict);
        }

        private static Vector2[] CollectUV5<BoneId>(
            Mesh<BoneId>[] meshes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var uvs5ExpandMesh = meshes.Select(mesh => mesh.UV5).ToArray();
            return CollectAttribute(uvs5ExpandMesh, vertexDict);
        }

        private static Vector2[] CollectUV6<BoneId>(
            Mesh<BoneId>[] meshes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var uvs6ExpandMesh = meshes.Select(mesh => mesh.UV6).ToArray();
            return CollectAttribute(uvs6ExpandMesh, vertexDict);
        }

        private static Vector2[] CollectUV7<BoneId>(
            Mesh<BoneId>[] meshes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var uv7ExpandMesh = meshes.Select(mesh => mesh.UV7).ToArray();
            return CollectAttribute(uv7ExpandMesh, vertexDict);
        }

        private static Vector2[] CollectUV8<BoneId>(
            Mesh<BoneId>[] meshes, Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var uvs8ExpandMesh = meshes.Select(mesh => mesh.UV8).ToArray();
            return CollectAttribute(uvs8ExpandMesh, vertexDict);
        }

        /// <summary>
        /// Each entry rebakes the whole geometry with its own weights and stores the difference
        /// from the default-baked base as one frame. Example: base (0,1,0) and shaped (0,1.2,0)
        /// give a delta of (0,0.2,0). Requires non-null vertices, normals and tangents of equal
        /// length.
        /// </summary>
        private static BlendShape[] CollectBlendShapes<BoneId>(
            Mesh<BoneId>[] meshes,
            Dictionary<string, BlendShapeKey[]> blendShapeKeys,
            Dictionary<GlobalVertexIndex, int> vertexDict,
            Vector3[] newVertices,
            Vector3[] newNormals,
            Vector4[] newTangents)
        {
            var blendShapeResult = new List<BlendShape>();
            foreach (var blendShapeKey in blendShapeKeys)
            {
                var bakedVertices = BakeAndCollectVertices(meshes, blendShapeKey.Value, vertexDict);
                var bakedNormals = BakeAndCollectNormals(meshes, blendShapeKey.Value, vertexDict);
                var bakedTangents = BakeAndCollectTangents(meshes, blendShapeKey.Value, vertexDict);

                var totalVertexNum = bakedVertices.Length;
                var deltaVertices = new Vector3[totalVertexNum];

                for (var i = 0; i < totalVertexNum; ++i)
                {
                    deltaVertices[i] = bakedVertices[i] - newVertices[i];
                }

                var deltaNormals = new Vector3[totalVertexNum];
                for (var i = 0; i < totalVertexNum; ++i)
                {
                    deltaNormals[i] = bakedNormals[i] - newNormals[i];
                }

                // The tangent w component is dropped because frame deltas are three-component.
                var deltaTangents = new Vector3[totalVertexNum];
                for (var i = 0; i < totalVertexNum; ++i)
                {
                    deltaTangents[i] = new Vector3(
                                           bakedTangents[i].x,
                                           bakedTangents[i].y,
                                           bakedTangents[i].z) -
                                       new Vector3(
                                           newTangents[i].x,
                                           newTangents[i].y,
                                           newTangents[i].z);
                }

                // blend shape分割は統一されているはずであるという仮定の元普遍性を無視してframesを新規生成する
                var blendShapeFrame = new BlendShapeFrame()
                {
                    Weight = 100.0f,
                    DeltaVertices = deltaVertices,
                    DeltaNormals = deltaNormals,
                    DeltaTangents = deltaTangents
                };

                // BlendShapeのフレーム情報が全結合されたときに、最初に決めたcompatKeyと
                // 一致する名前のbs物理キーが選ばれる。
                // 即ち、AがA,A1,A2で構成され途中でBが挿入されることがあっても
                // 最初の方のAといった感じでキー名が再構成される。
                var correctBlendShapeKeyCandidates = meshes
                    .SelectMany(mesh => mesh.BlendShapes)
                    .Where(blendShape => blendShape.CompatKey == blendShapeKey.Key)
                    .Select(blendShape => blendShape.PhysicalKey).Distinct().ToArray();

                // The first distinct PhysicalKey, in mesh order, among source blend shapes with
                // this CompatKey is used. With none, the CompatKey itself is used and a warning is
                // logged; with two or more, a warning is logged and the first is still taken.
                string correctBlendShapeKey;
                if (correctBlendShapeKeyCandidates.Length == 0)
                {
                    UnityEngine.Debug.LogWarning("No PhysicalKey candidates for blendShape");
                    correctBlendShapeKey = blendShapeKey.Key;
                }
                else
                {
                    if (correctBlendShapeKeyCandidates.Length >= 2)
                    {
                        UnityEngine.Debug.LogWarning(
                            "More than one PhysicalKey candidates for blendShape");
                    }

                    correctBlendShapeKey = correctBlendShapeKeyCandidates[0];
                }

                // Always a single frame; any source frames are not carried over.
                var blendShape = new BlendShape()
                {
                    CompatKey = blendShapeKey.Key,
                    PhysicalKey = correctBlendShapeKey,
                    Frames = new[] {blendShapeFrame}
                };

                blendShapeResult.Add(blendShape);
            }

            return blendShapeResult.ToArray();
        }

        /// <summary>
        /// A default Bounds is a zero-size box at the origin, so Encapsulate always keeps the
        /// origin inside the result; with no references the result is that empty box.
        /// </summary>
        private static Bounds CollectBounds<BoneId>(
            Mesh<BoneId>[] meshes, PartReferenceInfo[] submeshReferenceInfos)
        {
            var expandedBounds = new Bounds();

            foreach (var submeshReferenceInfo in submeshReferenceInfos)
            {
                var srcMeshIndex = submeshReferenceInfo.sourcePartIndex;

                var srcBounds = meshes[srcMeshIndex].Bounds;

                expandedBounds.Encapsulate(srcBounds);
            }

            return expandedBounds;
        }

        /// <summary>
        /// Emits one submesh per source submesh per reference, in order, copying key and topology.
        /// Every index lookup succeeds because the vertex table was built from the same walk.
        /// Example: mesh 2 indices [5,6,5,7] become [0,1,0,2].
        /// </summary>
        private static Submesh[] CollectSubmesh<BoneId>(
            Mesh<BoneId>[] meshes,
            PartReferenceInfo[] submeshReferenceInfos,
            Dictionary<GlobalVertexIndex, int> vertexDict)
        {
            var submeshes = new List<Submesh>();

            foreach (var candidate in submeshReferenceInfos)
            {
                var partIndex = candidate.sourcePartIndex;
                var submeshCandidates = meshes[partIndex].Submeshes;
                foreach (var submeshCandidate in submeshCandidates)
                {
                    var indices = submeshCandidate.Indices;

                    var remappedIndices = new int[indices.Length];

                    for (var i = 0; i < remappedIndices.Length; ++i)
                    {
                        remappedIndices[i] = vertexDict[
                            new GlobalVertexIndex(partIndex, indices[i])];
                    }

                    // create new
                    var dstSubmesh = new Submesh()
                    {
                        SubmeshKey = submeshCandidate.SubmeshKey,
                        MeshTopology = submeshCandidate.MeshTopology,
                        Indices = remappedIndices
                    };

                    submeshes.Add(dstSubmesh);
                }
            }

            return submeshes.ToArray();
        }
    }
}
