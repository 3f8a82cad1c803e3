/*
 * Rebuilds skinned meshes by merging chosen submeshes from several source renderers into new
 * meshes that are all skinned to one shared bone array. Sources are first captured as
 * RendererInfo: skinned renderers are baked in their current pose with each blend shape re-added
 * as a one-frame delta, and static renderers are transformed and bound to a single replacement
 * bone. ReconstructSkinnedMeshRenderers then collapses each source bone onto its nearest preserved
 * ancestor, maps it by name into newBones, and builds each destination mesh, material list and
 * root bone from the listed submeshes. Only vertices referenced by the chosen triangles are kept,
 * and listed blend shapes are either kept as shapes or baked into the geometry.
 * MergeAndPushBackSubmeshes is a separate step that folds several submeshes of a finished renderer
 * into one trailing submesh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace VRoidStudio.Application.ModelReconstruction
{
    static class SkinnedMeshRendererReconstructionUtil
    {
        /// <summary>
        /// Fills dsts[i] from meshInfo[i], preserveBlendShapeNameList[i], bakeBlendShapeNameList[i]
        /// and bakeBlendShapeWeightList[i], so each of those arrays needs at least dsts.Length
        /// entries. The bone maps, replacement-bone indices and bindposes are computed once before
        /// the loop and shared by every destination, because every destination uses the same
        /// newBones array.
        /// </summary>
        public static void ReconstructSkinnedMeshRenderers(RendererInfo[] srcs, SkinnedMeshRenderer[] dsts, SkinnedMeshRendererReconstructionInfo smrReconstructionInfo)
        {
            // Names of bones that survive. Any other source bone is replaced by its nearest
            // ancestor whose name is in this set.
            var preserveBoneNameSet = new HashSet<string>(smrReconstructionInfo.preserveBoneNameList);
            // One name set per destination renderer, indexed in parallel with dsts.
            var texPreserveBlendShapeNameSet = smrReconstructionInfo.preserveBlendShapeNameList
                    .Select(x => new HashSet<string>(x))
                    .ToArray();

            var bakeBlendShapeNameList = smrReconstructionInfo.bakeBlendShapeNameList;
            var bakeBlendShapeWeightList = smrReconstructionInfo.bakeBlendShapeWeightList;

            // For each source, a bone array of the same length and order as its original bones, so
            // bone indices stored in its bone weights still point at the right slot. Example:
            // bones [Hips, Spine, HairTip] with preserved {Hips, Spine, Hair}, where HairTip's
            // parent is Hair, become [Hips, Spine, Hair]. GetNewBone throws if a chain reaches a
            // transform with no parent before finding a preserved name.
            var oldBonesList = srcs.Select(x => GetNewBones(x.bones, preserveBoneNameSet)).ToArray();
            var newBones = smrReconstructionInfo.newBones;
            var numNewBones = newBones.Length;
            // Per source, a table from old bone index to an index into newBones, matched by
            // transform name; entries stay -1 where no new bone has that name.
            var oldToNewBoneMaps = oldBonesList.Select(x => GetOldToNewBoneMap(x, newBones)).ToArray();
            // -1 means the source keeps its own bone weights. Otherwise the value is the newBones
            // index that every vertex of that static source is bound to with full weight. The
            // replacement bone is looked up by its own name, without being collapsed onto a
            // preserved ancestor first.
            var replaceBoneIndices = srcs.Select(x=> x.replaceBone == null? -1 : GetOldToNewBoneMap(new []{x.replaceBone}, newBones)[0]).ToArray();
            // Bindposes come from the new bones' current world-to-local matrices, so the pose the
            // bones are in right now becomes the bind pose of every rebuilt mesh.
            var bindposes = GetBindposes(newBones);
            for (var i = 0; i < dsts.Length; i++)
            {
                var dst = dsts[i];
                var meshReconstructionInfo = smrReconstructionInfo.meshInfo[i];

                var preserveBlendShapeNameSet = texPreserveBlendShapeNameSet[i];
                // Pairs bake names with weights by position. Zip stops at the shorter list, so any
                // extra names or weights are ignored.
                var bakeBlendShapeNameWeightSet = bakeBlendShapeNameList[i].Zip(bakeBlendShapeWeightList[i], (name, weight) => new KeyValuePair<string, float>(name, weight)).ToArray();
                dst.sharedMesh = ReconstructMeshVertexAndTriangles(
                        meshReconstructionInfo.meshName,
                        srcs,
                        meshReconstructionInfo.submeshInfo,
                        numNewBones,
                        oldToNewBoneMaps,
                        replaceBoneIndices,
                        bindposes,
                        preserveBlendShapeNameSet,
                        bakeBlendShapeNameWeightSet);
                // Assigned together with the new mesh because its bone weight indices and
                // bindposes are both laid out in newBones order.
                dst.bones = newBones;
                // One material per entry of submeshInfo, in the same order as the new mesh's
                // submeshes.
                dst.materials = CollectMaterials(srcs, meshReconstructionInfo.submeshInfo);
                // Picks the lowest-indexed in-range source that contributes any submesh. Example:
                // submesh sources [2, 0, 2] become the distinct, sorted list [0, 2], so srcs[0] is
                // chosen.
                var rootSr = meshReconstructionInfo.submeshInfo
                        .Select(x => x.sourceMeshIndex)
                        .Distinct()
                        .OrderBy(x => x)
                        // if porotype file is broken, source mesh index might exceed the range. in case of this, ignore out of range source
                        .Select(x => srcs.Length <= x ? null : srcs[x]) 
                        .Where(x => x != null)
                        .FirstOrDefault();
                // Uses the Unity Transform-to-bool conversion, so a null or destroyed rootBone
                // falls back to the shared rootBone from the info. The same fallback applies when
                // no in-range source was found, and for static-mesh sources, whose rootBone is
                // null.
                dst.rootBone = rootSr?.rootBone ? rootSr?.rootBone : smrReconstructionInfo.rootBone;
            }
        }

        // combine sub meshes into the last sub mesh and return the map from the input order to the output order
        // all combined submeshes should point the same material
        public static int[] MergeAndPushBackSubmeshes(SkinnedMeshRenderer skinnedMeshRenderer, int[] combineSubmeshIndices)
        {
            // The mesh is edited in place, so any renderer sharing this mesh sees the new submesh
            // layout too. combineSubmeshIndices must be non-empty because its first entry is read
            // directly below.
            var mesh = skinnedMeshRenderer.sharedMesh;

            // collect submeshes
            var subMeshCount = mesh.subMeshCount;
            // All triangle lists are read before subMeshCount changes, because shrinking the count
            // below would discard the later submeshes.
            var triangles = new int[subMeshCount][];
            for (var si = 0; si < subMeshCount; si++)
            {
                triangles[si] = mesh.GetTriangles(si);
            }

            // concat submeshes
            var combinedTriangles = triangles[combineSubmeshIndices[0]];
            // Triangles are appended in the order the indices are listed, not in ascending submesh
            // order.
            for (var i = 1; i < combineSubmeshIndices.Length; i++)
            {
                combinedTriangles = combinedTriangles
                    .Concat(triangles[combineSubmeshIndices[i]])
                    .ToArray();
            }

            // collect not combined submeshes and push back combined submeshes at last
            var allTriangles = new List<int[]>();
            // Submeshes that are not combined keep their relative order at the front.
            for (var si = 0; si < triangles.Length; si++)
            {
                if (combineSubmeshIndices.Contains(si)) continue;
                allTriangles.Add(triangles[si]);
            }
            allTriangles.Add(combinedTriangles);
            var newSubMeshCount = allTriangles.Count;
            // The new count is the old count minus the distinct combined indices, plus one.
            // Example: 5 submeshes with {1, 3} combined gives 4.
            mesh.subMeshCount = newSubMeshCount;
            for (var si = 0; si < newSubMeshCount; si++)
            {
                // Passing false skips recalculating bounds, which is harmless here because the
                // vertices themselves are unchanged.
                mesh.SetTriangles(allTriangles[si], si, false);
            }
            skinnedMeshRenderer.sharedMesh = mesh;

            // collect not combined materials and push back a combined material at least
            var materials = skinnedMeshRenderer.sharedMaterials;
            var allMaterials = new List<Material>();
            // Materials are filtered with the same index test as the triangles, so the material
            // list stays aligned with the new submesh order when it had one entry per original
            // submesh.
            for (var i = 0; i < materials.Length; i++)
            {
                if (combineSubmeshIndices.Contains(i)) continue;
                allMaterials.Add(materials[i]);
            }
            // The merged submesh takes the material of the first listed combined submesh.
            allMaterials.Add(materials[combineSubmeshIndices[0]]);
            skinnedMeshRenderer.sharedMaterials = allMaterials.ToArray();

            // create the map from the original submesh order to the new submesh order
            var map = new int[subMeshCount];
            var noncombinedCount = 0;
            // Example: 5 submeshes with {1, 3} combined give the map [0, 3, 1, 3, 2]. Kept
            // submeshes are counted up in order, and combined ones all point to the last slot.
            for (var i = 0; i < subMeshCount; i++)
            {
                if (!combineSubmeshIndices.Contains(i))
                {
                    map[i] = noncombinedCount;
                    noncombinedCount++;
                }
                else
                {
                    map[i] = newSubMeshCount - 1;
                }
            }

            return map;
        }

        /// <summary>
        /// Selects one submesh: an index into the sources array, and a submesh index within that
        /// source's mesh. The same submesh index also selects the source's material.
        /// </summary>
        public class SubmeshReconstructionInfo
        {
            public int sourceMeshIndex;
            public int sourceSubmeshIndex;

            public SubmeshReconstructionInfo(int sourceMeshIndex, int sourceSubmeshIndex)
            {
                this.sourceMeshIndex = sourceMeshIndex;
                this.sourceSubmeshIndex = sourceSubmeshIndex;
            }
        }

        /// <summary>
        /// Describes one destination mesh. The position of each entry in submeshInfo becomes its
        /// submesh index in the rebuilt mesh.
        /// </summary>
        public class MeshReconstructionInfo
        {
            public string meshName;
            public SubmeshReconstructionInfo[] submeshInfo;

            public MeshReconstructionInfo(string meshName, SubmeshReconstructionInfo[] submeshInfo)
            {
                this.meshName = meshName;
                this.submeshInfo = submeshInfo;
            }
        }

        /// <summary>
        /// Per-destination arrays are indexed in parallel with the destination renderers. Bake
        /// names and weights are paired by position.
        /// </summary>
        public class SkinnedMeshRendererReconstructionInfo
        {
            public MeshReconstructionInfo[] meshInfo;
            public string[] preserveBoneNameList;
            public string[][] preserveBlendShapeNameList;
            public string[][] bakeBlendShapeNameList;
            /// <summary>
            /// Weights use the 0–100 blend shape scale. They are divided by 100 before deltas are
            /// applied, so 50 adds half of a shape's delta.
            /// </summary>
            public float[][] bakeBlendShapeWeightList;
            /// <summary>
            /// Root bone used when no contributing source has a live root bone of its own.
            /// </summary>
            public Transform rootBone;
            /// <summary>
            /// Target bone array shared by all destinations. Old bones are matched to it by name
            /// only.
            /// </summary>
            public Transform[] newBones;
        }

        // currently, blend shapes needs to be bake into mesh
        // we need to copy blendshape data from the original mesh if needed.

        public class RendererInfo
        {
            public Mesh mesh;
            public Material[] materials;
            public Transform[] bones;
            /// <summary>
            /// Non-null only for static-mesh sources. All of that source's vertices are then bound
            /// to this bone with weight 1.
            /// </summary>
            public Transform replaceBone;
            public Transform rootBone;

            // extract information from SkinnedMeshRenderer
            public RendererInfo(SkinnedMeshRenderer smr, bool disableBlendShape)
            {
                // The mesh is baked in the renderer's current pose, with blend shapes stored as
                // deltas from that baked state.
                mesh = BakeMesh(smr, disableBlendShape);
                materials = smr.sharedMaterials;
                bones = smr.bones;
                replaceBone = null;
                rootBone = smr.rootBone;
            }

            // extract information from MeshRenderer
            // since MeshRenderer does not have boneIndex/weight/bindpose, 
            // we need to assign these information to emulate MeshRenderer as SkinnedMeshRenderer
            // we also need a bone to attach it
            public RendererInfo(MeshRenderer mr, MeshFilter mf, Transform replaceBone, Matrix4x4 meshTransform)
            {
                // Geometry is pre-transformed by meshTransform, and the static mesh is then
                // skinned rigidly to replaceBone.
                mesh = ApplyTransformToMesh(mf.mesh, meshTransform);
                materials = mr.sharedMaterials;
                // A one-element bone array lets the replacement bone go through the same
                // collapse-to-preserved-ancestor step as skinned sources.
                bones = new[] {replaceBone};
                this.replaceBone = replaceBone;
                // A null root makes ReconstructSkinnedMeshRenderers take the root from another
                // contributing source or from the shared rootBone.
                rootBone = null;
            }

            // from SkinnedMeshRenderer.BakeMesh
            Mesh BakeMesh(SkinnedMeshRenderer smr, bool disableBlendShape)
            {
                // Baking is done on a temporary clone, so the source renderer's blend shape
                // weights are never changed. Bone weights are copied from the source mesh onto the
                // baked result so that the mesh can be skinned again.
                var bakedMesh = new Mesh();
                var gameObject = UnityEngine.Object.Instantiate(smr.gameObject);
                var skinnedMeshRendererClone = gameObject.GetComponent<SkinnedMeshRenderer>();

                // Read from the clone's shared mesh, which has the same blend shapes as the
                // source.
                var blendShapeCount = skinnedMeshRendererClone.sharedMesh.blendShapeCount;

                // BakeMesh called on Instantiated gameObject returns wrong result when blend shapes weight is not zero.
                if (disableBlendShape)
                {
                    for (var i = 0; i < blendShapeCount; i++)
                    {
                        skinnedMeshRendererClone.SetBlendShapeWeight(i, 0);
                    }
                }

                skinnedMeshRendererClone.BakeMesh(bakedMesh);
                bakedMesh.boneWeights = smr.sharedMesh.boneWeights;

                var originalMesh = smr.sharedMesh;
                // Base attributes that every blend shape delta below is measured against.
                var baseVertices = bakedMesh.vertices;
                var baseNormals = bakedMesh.normals;
                var baseTangents = bakedMesh.tangents;

                // For each shape, the mesh is baked again with only that shape at 100, and the
                // base is subtracted. Example: a vertex at (0, 1, 0) in the base and (0, 1.2, 0)
                // with the shape applied stores the delta (0, 0.2, 0).
                for (var i = 0; i < blendShapeCount; i++)
                {
                    var blendShapeName = originalMesh.GetBlendShapeName(i);

                    skinnedMeshRendererClone.SetBlendShapeWeight(i, 100);
                    var blendedMesh = new Mesh();
                    skinnedMeshRendererClone.BakeMesh(blendedMesh);
                    // Reset right after baking so the next shape's bake does not also include this
                    // shape's offset.
                    skinnedMeshRendererClone.SetBlendShapeWeight(i, 0);

                    var blendedVertices = blendedMesh.vertices;
                    var blendedNormals = blendedMesh.normals;
                    var blendedTangents = blendedMesh.tangents;
                    // Only the copied arrays are needed, so the temporary mesh is released at
                    // once.
                    UnityEngine.Object.DestroyImmediate(blendedMesh);

                    // make diff
                    var deltaVertices = new Vector3[blendedVertices.Length];
                    // Normal and tangent deltas are sized by vertex count; if the baked mesh lacks
                    // normals or tangents, their loops do nothing and the deltas stay zero.
                    var deltaNormals = new Vector3[blendedVertices.Length];
                    var deltaTangents = new Vector3[blendedVertices.Length];

                    for (var vi = 0; vi < blendedVertices.Length; vi++)
                    {
                        deltaVertices[vi] = blendedVertices[vi] - baseVertices[vi];
                    }

                    for (var vi = 0; vi < blendedNormals.Length; vi++)
                    {
                        deltaNormals[vi] = blendedNormals[vi] - baseNormals[vi];
                    }

                    for (var vi = 0; vi < blendedTangents.Length; vi++)
                    {
                        // Only xyz are differenced, because blend shape tangent deltas are Vector3
                        // and have no handedness component.
                        deltaTangents[vi] = new Vector3(
                            blendedTangents[vi].x - baseTangents[vi].x,
                            blendedTangents[vi].y - baseTangents[vi].y,
                            blendedTangents[vi].z - baseTangents[vi].z);
                    }

                    // Each rebuilt shape has a single frame at weight 100. This matches the
                    // reconstruction, which reads only frame 0 of a shape.
                    bakedMesh.AddBlendShapeFrame(blendShapeName, 100, deltaVertices, deltaNormals, deltaTangents);
                }

                // The clone exists only for baking and is removed once all deltas are taken.
                UnityEngine.Object.Destroy(gameObject);
                return bakedMesh;
            }

            // from SkinnedMeshRenderer.AttachedSkinnedMeshRenderer
            Mesh ApplyTransformToMesh(Mesh mesh, Matrix4x4 meshTransform)
            {
                // Copies the mesh with positions transformed as points, normals by the
                // inverse-transpose and then renormalized, and tangent directions by the matrix
                // with their w handedness kept.
                var newMesh = new Mesh();
                newMesh.vertices = mesh.vertices.Select(x => meshTransform.MultiplyPoint(x)).ToArray();
                // The inverse-transpose keeps normals perpendicular under non-uniform scale.
                // Example: scaling x by 2 turns the normal (1, 1, 0) into (0.5, 1, 0) before
                // normalizing.
                var normalTransform = meshTransform.inverse.transpose;
                newMesh.normals = mesh.normals.Select(x => normalTransform.MultiplyVector(x).normalized).ToArray();
                newMesh.tangents = mesh.tangents.Select(x =>
                {
                    var t = meshTransform.MultiplyVector(x).normalized;
                    return new Vector4(t.x, t.y, t.z, x.w);
                }).ToArray();
                newMesh.colors = mesh.colors;
                newMesh.uv = mesh.uv;
                newMesh.uv2 = mesh.uv2;
                newMesh.uv3 = mesh.uv3;
                newMesh.uv4 = mesh.uv4;
                newMesh.boneWeights = mesh.boneWeights;

                // Blend shape deltas are copied frame by frame with their original weights,
                // without applying meshTransform.
                var numVertices = mesh.vertices.Length;
                var vertices = new Vector3[numVertices];
                var normals = new Vector3[numVertices];
                var tangents = new Vector3[numVertices];
                for (var i = 0; i < mesh.blendShapeCount; i++)
                {
                    var blendShapeName = mesh.GetBlendShapeName(i);
                    var numBlendShapeFrames = mesh.GetBlendShapeFrameCount(i);
                    for (var j = 0; j < numBlendShapeFrames; j++)
                    {
                        var frameWeight = mesh.GetBlendShapeFrameWeight(i, j);
                        mesh.GetBlendShapeFrameVertices(i, j, vertices, normals, tangents);
                        newMesh.AddBlendShapeFrame(blendShapeName, frameWeight, vertices, normals, tangents);
                    }
                }

                newMesh.bounds = mesh.bounds;
                // Submeshes are copied index for index, so the MeshRenderer's materials stay
                // aligned with them.
                newMesh.subMeshCount = mesh.subMeshCount;
                for (var i = 0; i < newMesh.subMeshCount; i++)
                {
                    var indices = mesh.GetTriangles(i);
                    newMesh.SetTriangles(indices, i);
                }

                newMesh.bindposes = mesh.bindposes;
                return newMesh;
            }
        }

        /// <summary>
        /// Identifies a vertex by its source mesh index and its vertex index inside that mesh. It
        /// is the key used to pack vertices from several sources into one array.
        /// </summary>
        struct GlobalVertexIndex : IEquatable<GlobalVertexIndex>
        {
            public int meshIndex;
            public int vertexIndex;

            public GlobalVertexIndex(int meshIndex, int vertexIndex)
            {
                this.meshIndex = meshIndex;
                this.vertexIndex = vertexIndex;
            }

            public bool Equals(GlobalVertexIndex other)
            {
                return meshIndex == other.meshIndex && vertexIndex == other.vertexIndex;
            }

            public int GetHashCode()
            {
                return meshIndex.GetHashCode() ^ vertexIndex.GetHashCode();
            }
        }

        /// <summary>
        /// Returns a bone array of the same length and order as the input, with each bone replaced
        /// by its preserved self or ancestor.
        /// </summary>
        static Transform[] GetNewBones(Transform[] bones, HashSet<string> preserveBoneNameSet)
        {
            var retValue = new Transform[bones.Length];
            for (var i = 0; i < bones.Length; i++)
            {
                retValue[i] = GetNewBone(bones[i], preserveBoneNameSet);
            }

            return retValue;
        }

        /// <summary>
        /// Walks up the parent chain until a transform's name is in the set. Matching is by name,
        /// so any transform with a preserved name stops the walk. Reaching a transform with no
        /// parent throws.
        /// </summary>
        static Transform GetNewBone(Transform bone, HashSet<string> preserveBoneNameList)
        {
            if (preserveBoneNameList.Contains(bone.name))
            {
                return bone;
            }

            var parentBone = bone.parent;
            if (parentBone == null)
            {
                throw new Exception("Root bone must be preserved");
            }

            return GetNewBone(parentBone, preserveBoneNameList);
        }

        /// <summary>
        /// Brute-force name match over every old and new bone pair. If several new bones share a
        /// name, the last one wins; unmatched old bones stay at -1.
        /// </summary>
        static int[] GetOldToNewBoneMap(Transform[] oldBones, Transform[] newBones)
        {
            var numOldBones = oldBones.Length;
            var numNewBones = newBones.Length;
            var retVal = new int[numOldBones];
            for (var oi = 0; oi < numOldBones; oi++) retVal[oi] = -1;

            for (var oi = 0; oi < numOldBones; oi++)
            {
                for (var ni = 0; ni < numNewBones; ni++)
                {
                    if (newBones[ni].name == oldBones[oi].name)
                    {
                        retVal[oi] = ni;
                    }
                }
            }


            return retVal;
        }

        /// <summary>
        /// Entry bi is the bindpose for newBones[bi], the index that the converted bone weights
        /// refer to.
        /// </summary>
        static Matrix4x4[] GetBindposes(Transform[] bones)
        {
            // unity bindpose is world -> bone space
            // https://forum.unity.com/threads/bindpose-used-for-skinnedmeshrenderer.483998/
            var retVal = new Matrix4x4[bones.Length];
            for (var bi = 0; bi < retVal.Length; bi++)
            {
                retVal[bi] = bones[bi].worldToLocalMatrix;
            }

            return retVal;
        }

        /// <summary>
        /// Works in passes. It first assigns packed indices to every vertex used by the listed
        /// submeshes, then copies each vertex attribute into packed order, then adds kept blend
        /// shapes and bakes the others, then sets bounds, and finally remaps triangles through the
        /// same packing.
        /// </summary>
        static Mesh ReconstructMeshVertexAndTriangles(
            string meshName,
            RendererInfo[] srcs, 
            SubmeshReconstructionInfo[] submeshInfoList, 
            int numNewBones, 
            int[][] oldToNewBoneMaps, 
            int[] replaceBoneIndices, 
            Matrix4x4[] bindposes, 
            HashSet<string> preserveBlendShapeNameSet,
            KeyValuePair<string, float>[] bakeBlendShapeNameWeightSet
            )
        {
            // collect used vertices in submeshes
            var globalVIdToPackedVId = new Dictionary<GlobalVertexIndex, int>();
            // Sources that contribute at least one vertex. The blend shape and bounds passes look
            // only at these.
            var useMeshIndexSet = new HashSet<int>();
            var meshList = srcs.Select(x => x.mesh).ToArray();
            // Next packed index. Indices are handed out in first-seen order over submeshes and
            // triangle corners. Example: if the first submesh's triangles start [5, 2, 5], then
            // (0, 5) gets 0 and (0, 2) gets 1. A vertex shared by two submeshes of the same source
            // is stored once.
            var refVaIndex = 0;
            foreach (var submeshInfo in submeshInfoList)
            {
                var meshIndex = submeshInfo.sourceMeshIndex;
                var submeshIndex = submeshInfo.sourceSubmeshIndex;
                var mesh = meshList[meshIndex];
                var tris = mesh.GetTriangles(submeshIndex);
                foreach (var tri in tris)
                {
                    var gvi = new GlobalVertexIndex(meshIndex, tri);
                    if (!globalVIdToPackedVId.ContainsKey(gvi))
                    {
                        globalVIdToPackedVId[gvi] = refVaIndex;
                        refVaIndex = refVaIndex + 1;
                        useMeshIndexSet.Add(meshIndex);
                    }
                }
            }

            var newMesh = new Mesh();
            {
                // vertex positions
                var poss = meshList.Select(mesh => mesh.vertices).ToArray();
                // Each attribute block below runs only if at least one source has that attribute.
                // Packed vertices from sources lacking it keep default zero values.
                if (poss.Any(x => (x != null) && (x.Length != 0)))
                {
                    var newPoss = new Vector3[globalVIdToPackedVId.Count];
                    foreach (var keyValue in globalVIdToPackedVId)
                    {
                        var meshIndex = keyValue.Key.meshIndex;
                        var localVIndex = keyValue.Key.vertexIndex;
                        var globalVIndex = keyValue.Value;
                        // Unlike the other attributes, positions are read without a per-source
                        // check, so every used source must have vertices.
                        newPoss[globalVIndex] = poss[meshIndex][localVIndex];
                    }

                    newMesh.vertices = newPoss;
                }

                // normals
                {
                    var ns = meshList.Select(mesh => mesh.normals).ToArray();
                    if (ns.Any(x => (x != null) && (x.Length != 0)))
                    {
                        var newNs = new Vector3[globalVIdToPackedVId.Count];

                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var localVIndex = keyValue.Key.vertexIndex;
                            var globalVIndex = keyValue.Value;
                            if ((ns[meshIndex] != null) && (ns[meshIndex].Length != 0))
                            {
                                newNs[globalVIndex] = ns[meshIndex][localVIndex];
                            }
                        }

                        newMesh.normals = newNs;
                    }
                }

                // tangents
                {
                    var tangents = meshList.Select(mesh => mesh.tangents).ToArray();
                    if (tangents.Any(x => (x != null) && (x.Length != 0)))
                    {
                        var newTangents = new Vector4[globalVIdToPackedVId.Count];
                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var localVIndex = keyValue.Key.vertexIndex;
                            var globalVIndex = keyValue.Value;
                            if ((tangents[meshIndex] != null) && (tangents[meshIndex].Length != 0))
                            {
                                newTangents[globalVIndex] = tangents[meshIndex][localVIndex];
                            }
                        }

                        newMesh.tangents = newTangents;
                    }
                }

                // colors
                {
                    var colors = meshList.Select(mesh => mesh.colors).ToArray();
                    if (colors.Any(x => (x != null) && (x.Length != 0)))
                    {
                        var newColors = new Color[globalVIdToPackedVId.Count];
                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var localVIndex = keyValue.Key.vertexIndex;
                            var globalVIndex = keyValue.Value;
                            if ((colors[meshIndex] != null) && (colors[meshIndex].Length != 0))
                            {
                                newColors[globalVIndex] = colors[meshIndex][localVIndex];
                            }
                        }

                        newMesh.colors = newColors;
                    }
                }

                // uvs
                {
                    var uvs = meshList.Select(mesh => mesh.uv).ToArray();
                    if (uvs.Any(x => (x != null) && (x.Length != 0)))
                    {
                        var newUvs = new Vector2[globalVIdToPackedVId.Count];
                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var localVIndex = keyValue.Key.vertexIndex;
                            var globalVIndex = keyValue.Value;
                            if ((uvs[meshIndex] != null) && (uvs[meshIndex].Length != 0))
                            {
                                newUvs[globalVIndex] = uvs[meshIndex][localVIndex];
                            }
                        }

                        newMesh.uv = newUvs;
                    }
                }
                // uv2s
                {
                    var uv2s = meshList.Select(mesh => mesh.uv2).ToArray();
                    if (uv2s.Any(x => (x != null) && (x.Length != 0)))
                    {
                        var newUv2s = new Vector2[globalVIdToPackedVId.Count];
                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var localVIndex = keyValue.Key.vertexIndex;
                            var globalVIndex = keyValue.Value;
                            if ((uv2s[meshIndex] != null) && (uv2s[meshIndex].Length != 0))
                            {
                                newUv2s[globalVIndex] = uv2s[meshIndex][localVIndex];
                            }
                        }

                        newMesh.uv2 = newUv2s;
                    }
                }

                // uv3s
                {
                    var uv3s = meshList.Select(mesh => mesh.uv3).ToArray();
                    if (uv3s.Any(x => (x != null) && (x.Length != 0)))
                    {
                        var newUv3s = new Vector2[globalVIdToPackedVId.Count];
                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var localVIndex = keyValue.Key.vertexIndex;
                            var globalVIndex = keyValue.Value;
                            if ((uv3s[meshIndex] != null) && (uv3s[meshIndex].Length != 0))
                            {
                                newUv3s[globalVIndex] = uv3s[meshIndex][localVIndex];
                            }
                        }

                        newMesh.uv3 = newUv3s;
                    }
                }

                // uv4s
                {
                    var uv4s = meshList.Select(mesh => mesh.uv4).ToArray();
                    if (uv4s.Any(x => (x != null) && (x.Length != 0)))
                    {
                        var newUv4s = new Vector2[globalVIdToPackedVId.Count];
                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var localVIndex = keyValue.Key.vertexIndex;
                            var globalVIndex = keyValue.Value;
                            if ((uv4s[meshIndex] != null) && (uv4s[meshIndex].Length != 0))
                            {
                                newUv4s[globalVIndex] = uv4s[meshIndex][localVIndex];
                            }
                        }

                        newMesh.uv4 = newUv4s;
                    }
                }

                // bone weights
                {
                    var boneWeights = meshList.Select(mesh => mesh.boneWeights).ToArray();
                    if (boneWeights.Any(x => (x != null) && (x.Length != 0)))
                    {
                        var newBoneWeights = new BoneWeight[globalVIdToPackedVId.Count];
                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var localVIndex = keyValue.Key.vertexIndex;
                            var globalVIndex = keyValue.Value;
                            // A static source ignores whatever weights its mesh had, and every
                            // vertex is bound entirely to the replacement bone.
                            var replaceBoneIndex = replaceBoneIndices[meshIndex];
                            if (replaceBoneIndex == -1)
                            {
                                if ((boneWeights[meshIndex] != null) && (boneWeights[meshIndex].Length != 0))
                                {
                                    var oldBoneWeight = boneWeights[meshIndex][localVIndex];
                                    // Remaps the four bone indices into newBones and merges
                                    // weights that now land on the same bone.
                                    newBoneWeights[globalVIndex] = ConvertBoneWeight(oldBoneWeight, numNewBones, oldToNewBoneMaps[meshIndex]);
                                }
                            }
                            else
                            {
                                newBoneWeights[globalVIndex] = new BoneWeight
                                {
                                    boneIndex0 = replaceBoneIndex,
                                    weight0 = 1.0f
                                };
                            }
                        }

                        newMesh.boneWeights = newBoneWeights;
                    }
                }

                // Each kept name becomes one frame at weight 100 on the new mesh. Used sources
                // without that shape contribute zero deltas. A name found in no used source still
                // adds an all-zero shape.
                foreach (var blendShapeName in preserveBlendShapeNameSet)
                {
                    var newDeltaPoss = new Vector3[globalVIdToPackedVId.Count];
                    var newDeltaNs = new Vector3[globalVIdToPackedVId.Count];
                    var newDeltaTangents = new Vector3[globalVIdToPackedVId.Count];
                    foreach (var usedMeshIndex in useMeshIndexSet)
                    {
                        var usedMesh = meshList[usedMeshIndex];
                        var blendShapeIndex = usedMesh.GetBlendShapeIndex(blendShapeName);
                        if (blendShapeIndex < 0)
                        {
                            continue;
                        }

                        // Only frame 0 is read below, so any later frames are ignored.
                        if (usedMesh.GetBlendShapeFrameCount(blendShapeIndex) >= 2)
                        {
                            Debug.LogWarning("The mesh has over 1 blend shape key frames, which is not supported.");
                        }

                        // Buffers are sized to the whole source mesh, because frame data is
                        // fetched for all of its vertices before being packed.
                        var numOrgVertex = usedMesh.vertices.Length;
                        var orgDeltaPoss = new Vector3[numOrgVertex];
                        var orgDeltaNs = new Vector3[numOrgVertex];
                        var orgDeltaTangents = new Vector3[numOrgVertex];
                        usedMesh.GetBlendShapeFrameVertices(blendShapeIndex, 0, orgDeltaPoss, orgDeltaNs,
                            orgDeltaTangents);

                        // replace orgGlobalVIndex to packedGlobalVIndex
                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var orgLocalVIndex = keyValue.Key.vertexIndex;
                            var newGlobalVIndex = keyValue.Value;

                            if (meshIndex != usedMeshIndex)
                            {
                                continue;
                            }

                            newDeltaPoss[newGlobalVIndex] = orgDeltaPoss[orgLocalVIndex];
                            newDeltaNs[newGlobalVIndex] = orgDeltaNs[orgLocalVIndex];
                            newDeltaTangents[newGlobalVIndex] = orgDeltaTangents[orgLocalVIndex];
                        }
                    }

                    newMesh.AddBlendShapeFrame(blendShapeName, 100.0f, newDeltaPoss, newDeltaNs, newDeltaTangents);
                }


                // Baked shapes are added permanently to positions, normals and tangents, scaled by
                // weight / 100. Example: weight 50 with a delta of (0, 0.2, 0) moves a vertex by
                // (0, 0.1, 0). Tangent w is left unchanged.
                foreach (var bakeBlendShapeNameWeight in bakeBlendShapeNameWeightSet)
                {
                    foreach (var usedMeshIndex in useMeshIndexSet)
                    {
                        var usedMesh = meshList[usedMeshIndex];
                        var blendShapeIndex = usedMesh.GetBlendShapeIndex(bakeBlendShapeNameWeight.Key);
                        if (blendShapeIndex < 0)
                        {
                            continue;
                        }

                        if (usedMesh.GetBlendShapeFrameCount(blendShapeIndex) >= 2)
                        {
                            Debug.LogWarning("The mesh has over 1 blend shape key frames, which is not supported.");
                        }

                        var numOrgVertex = usedMesh.vertices.Length;
                        var orgDeltaPoss = new Vector3[numOrgVertex];
                        var orgDeltaNs = new Vector3[numOrgVertex];
                        var orgDeltaTangents = new Vector3[numOrgVertex];
                        usedMesh.GetBlendShapeFrameVertices(blendShapeIndex, 0, orgDeltaPoss, orgDeltaNs,
                            orgDeltaTangents);

                        var blendRate = bakeBlendShapeNameWeight.Value / 100.0f;

                        // replace orgGlobalVIndex to packedGlobalVIndex
                        var vertices = newMesh.vertices;
                        // The arrays are read back and written again for each source, so deltas
                        // from several sources and several baked shapes accumulate in the new
                        // mesh.
                        var normals = newMesh.normals;
                        var tangents = newMesh.tangents;
                        foreach (var keyValue in globalVIdToPackedVId)
                        {
                            var meshIndex = keyValue.Key.meshIndex;
                            var orgLocalVIndex = keyValue.Key.vertexIndex;
                            var newGlobalVIndex = keyValue.Value;

                            if (meshIndex != usedMeshIndex)
                            {
                                continue;
                            }

                            vertices[newGlobalVIndex] += orgDeltaPoss[orgLocalVIndex] * blendRate;
                            normals[newGlobalVIndex] += orgDeltaNs[orgLocalVIndex] * blendRate;
                            tangents[newGlobalVIndex].x += orgDeltaTangents[orgLocalVIndex].x * blendRate;
                            tangents[newGlobalVIndex].y += orgDeltaTangents[orgLocalVIndex].y * blendRate;
                            tangents[newGlobalVIndex].z += orgDeltaTangents[orgLocalVIndex].z * blendRate;
                        }

                        newMesh.vertices = vertices;
                        newMesh.normals = normals;
                        newMesh.tangents = tangents;
                    }
                }

                // bounds
                {
                    // The union of the used sources' own bounds, taken from each whole source mesh
                    // rather than computed from the packed vertices.
                    var bounds = new Bounds();
                    foreach (var usedMeshIndex in useMeshIndexSet)
                    {
                        bounds.Encapsulate(meshList[usedMeshIndex].bounds);
                    }

                    newMesh.bounds = bounds;
                }

                // triangle
                newMesh.subMeshCount = submeshInfoList.Length;
                // Triangles are remapped through the same dictionary that the packing pass filled
                // from these same submeshes, so every lookup finds a key. Submesh order follows
                // the submesh info list, which CollectMaterials also follows.
                for (var subMeshIndex = 0; subMeshIndex < newMesh.subMeshCount; subMeshIndex++)
                {
                    var sourceMeshIndex = submeshInfoList[subMeshIndex].sourceMeshIndex;
                    var sourceSubmeshIndex = submeshInfoList[subMeshIndex].sourceSubmeshIndex;
                    var orgTriangles = meshList[sourceMeshIndex].GetTriangles(sourceSubmeshIndex);
                    var newTriangles = new int[orgTriangles.Length];
                    for (var i = 0; i < newTriangles.Length; i++)
                    {
                        var globalVIndex = new GlobalVertexIndex(sourceMeshIndex, orgTriangles[i]);
                        newTriangles[i] = globalVIdToPackedVId[globalVIndex];
                    }

                    newMesh.SetTriangles(newTriangles, subMeshIndex);
                }

                // Bindposes follow newBones order, which is the order the converted bone weight
                // indices use.
                newMesh.bindposes = bindposes;
                newMesh.name = meshName;
                return newMesh;
            }
        }

        /// <summary>
        /// Every old bone index used by the weight must map to a valid new index, because the
        /// result is used to index an array sized to the new bone count. Distinct keeps first-seen
        /// order. Example: old indices 3, 4, 7, 0 with weights .5, .3, .2, 0 and the map 3→1, 4→1,
        /// 7→2, 0→0 give bone 1 = .8, bone 2 = .2, bone 0 = 0; unused slots stay at index 0 with
        /// weight 0.
        /// </summary>
        static BoneWeight ConvertBoneWeight(BoneWeight oldBoneWeight, int numNewBones, int[] packedOldToNewMap)
        {
            // compute sum of weight for each newBone
            var boneWeights = new float[numNewBones];
            var indices = new int[4];

            indices[0] = packedOldToNewMap[oldBoneWeight.boneIndex0];
            boneWeights[indices[0]] += oldBoneWeight.weight0;

            indices[1] = packedOldToNewMap[oldBoneWeight.boneIndex1];
            boneWeights[indices[1]] += oldBoneWeight.weight1;

            indices[2] = packedOldToNewMap[oldBoneWeight.boneIndex2];
            boneWeights[indices[2]] += oldBoneWeight.weight2;

            indices[3] = packedOldToNewMap[oldBoneWeight.boneIndex3];
            boneWeights[indices[3]] += oldBoneWeight.weight3;

            var boneNewIndices = indices.Distinct().ToArray();
            var retVal = new BoneWeight();
            if (boneNewIndices.Length >= 1)
            {
                retVal.boneIndex0 = boneNewIndices[0];
                retVal.weight0 = boneWeights[boneNewIndices[0]];
            }

            if (boneNewIndices.Length >= 2)
            {
                retVal.boneIndex1 = boneNewIndices[1];
                retVal.weight1 = boneWeights[boneNewIndices[1]];
            }

            if (boneNewIndices.Length >= 3)
            {
                retVal.boneIndex2 = boneNewIndices[2];
                retVal.weight2 = boneWeights[boneNewIndices[2]];
            }

            if (boneNewIndices.Length >= 4)
            {
                retVal.boneIndex3 = boneNewIndices[3];
                retVal.weight3 = boneWeights[boneNewIndices[3]];
            }

            // normalize weights so the sum of weight of a bone will be 1.0
            var weightSum = retVal.weight0 + retVal.weight1 + retVal.weight2 + retVal.weight3;
            // Merging conserves the total weight, so this only changes the result when the input
            // weights did not already sum to 1. Example: inputs summing to 0.9 are scaled by
            // 1/0.9.
            retVal.weight0 /= weightSum;
            retVal.weight1 /= weightSum;
            retVal.weight2 /= weightSum;
            retVal.weight3 /= weightSum;

            return retVal;
        }

        /// <summary>
        /// Returns one material per submesh in submesh-info order. Unlike the root-bone lookup, an
        /// out-of-range source index is not skipped here.
        /// </summary>
        static Material[] CollectMaterials(RendererInfo[] srcs, SubmeshReconstructionInfo[] submeshInfoList)
        {
            var retVal = new List<Material>();
            foreach (var submeshInfo in submeshInfoList)
            {
                var meshIndex = submeshInfo.sourceMeshIndex;
                var submeshIndex = submeshInfo.sourceSubmeshIndex;
                var material = srcs[meshIndex].materials[submeshIndex];
                retVal.Add(material);
            }

            return retVal.ToArray();
        }
    }
}
