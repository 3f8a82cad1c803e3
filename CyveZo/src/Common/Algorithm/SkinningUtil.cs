/*
 * Bakes meshes into a fixed pose using bone-weighted skinning, or moves an unresolved mesh by a
 * single matrix, and rebuilds blend-shape deltas so they stay valid in the new space. Bake and
 * BakeInplace build one skinning matrix per bone as new pose times bindpose. They skin vertices,
 * normals and tangents, rewrite each blend shape's vertex deltas against the skinned base, and
 * return inverse new-pose matrices as the new bindposes. Pose matrices come from a recursive walk
 * of the skeleton into a dictionary keyed by bone id, read out in the order of the mesh's bone
 * names. Vertex, normal and blend-shape work runs in Burst jobs over pinned arrays, and every
 * wrapper waits for its job, so callers see synchronous results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Unity.Burst;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.Unsafe;

namespace CyveZo.Common.Algorithm
{
    /// <summary>
    /// Utility class for operations related to skinning
    /// </summary>
    public static class SkinningUtil
    {
        // 原点に固定された単一ボーンによるスキニングを行う (非可逆)
        public static UnresolvedMesh Transform(UnresolvedMesh mesh, Matrix4x4 transform)
        {
            // Base vertices, normals and tangents are read once and passed, untransformed, to
            // every blend-shape frame, which re-applies its deltas to them before transforming.
            var vertices = mesh.Vertices;
            var normals = mesh.Normals;
            var tangents = mesh.Tangents;

            // Each helper returns null for null input, so a mesh without normals or tangents keeps
            // null in those slots.
            var transformedVertices = TransformVertices(vertices, transform);
            var transformedNormals = TransformNormals(normals, transform);
            var transformedTangents = TransformTangents(tangents, transform);

            // Frames are rebuilt against the transformed base arrays computed above, so those
            // arrays must exist before this step.
            var transformedBlendShapes = mesh.BlendShapes
                .Select(blendShape => ProcessBlendShape(vertices, normals, tangents, transform, transformedVertices, transformedNormals, transformedTangents, blendShape))
                .ToArray();


            // Calculate bounds
            var bounds = new Bounds(transformedVertices.Length > 0 ? transformedVertices[0] : Vector3.zero, Vector3.zero);
            // Bounds start as a zero-size box at the first vertex and grow to enclose every
            // vertex; an empty mesh gets a zero-size box at the origin.
            foreach (var vertex in transformedVertices)
                bounds.Encapsulate(vertex);

            // Only positions, normals, tangents, blend shapes and bounds change; colors, UVs,
            // weights, submeshes, bone names and bindposes are taken from the input mesh as they
            // are.
            return new UnresolvedMesh
            {
                Vertices = transformedVertices,
                Normals = transformedNormals,
                Tangents = transformedTangents,

                Colors = mesh.Colors,

                UV = mesh.UV,
                UV2 = mesh.UV2,
                UV3 = mesh.UV3,
                UV4 = mesh.UV4,
                UV5 = mesh.UV5,
                UV6 = mesh.UV6,
                UV7 = mesh.UV7,
                UV8 = mesh.UV8,

                BoneWeights = mesh.BoneWeights, // VertexBufferとして扱われる

                BlendShapes = transformedBlendShapes,

                Submeshes = mesh.Submeshes,

                BoneNames = mesh.BoneNames,
                Bindposes = mesh.Bindposes,

                Bounds = bounds,
            };
        }

        /// <summary>
        /// Returns a new array of the same length, leaving the input untouched; null input gives
        /// null.
        /// </summary>
        private static Vector3[] TransformVertices(Vector3[] vertices, Matrix4x4 transform)
        {
            if (vertices == null)
                return null;

            var transformedVertices = new Vector3[vertices.Length];
            for (int i = 0; i < vertices.Length; i++)
            {
                // MultiplyPoint applies translation and the full 4x4 matrix, including the
                // projective divide, so positions move with the matrix.
                transformedVertices[i] = transform.MultiplyPoint(vertices[i]);
            }
            return transformedVertices;
        }

        /// <summary>
        /// Same length rule and null rule as TransformVertices.
        /// </summary>
        private static Vector3[] TransformNormals(Vector3[] normals, Matrix4x4 transform)
        {
            if (normals == null)
                return null;

            var transformedNormals = new Vector3[normals.Length];
            for (int i = 0; i < normals.Length; i++)
            {
                // MultiplyVector ignores translation, and the result is renormalized so any scale
                // in the matrix does not change the length of the normals.
                transformedNormals[i] = transform.MultiplyVector(normals[i]).normalized;
            }
            return transformedNormals;
        }

        /// <summary>
        /// Same length rule and null rule as TransformVertices.
        /// </summary>
        private static Vector4[] TransformTangents(Vector4[] tangents, Matrix4x4 transform)
        {
            if (tangents == null)
                return null;

            var transformedTangents = new Vector4[tangents.Length];
            for (int i = 0; i < tangents.Length; i++)
            {
                // Only xyz is transformed and renormalized; w is copied unchanged from the source
                // tangent.
                var tangent = tangents[i];
                var tangentInt = new Vector3(tangent.x, tangent.y, tangent.z);
                var skinnedTangentInt = transform.MultiplyVector(tangentInt);
                var skinnedTangent = skinnedTangentInt.normalized;
                var skinnedTangent2 = new Vector4(skinnedTangent.x, skinnedTangent.y, skinnedTangent.z, tangent.w);
                transformedTangents[i] = skinnedTangent2;
            }
            return transformedTangents;
        }

        /// <summary>
        /// Keeps both keys and the frame order of the blend shape; only the frame contents are
        /// rebuilt.
        /// </summary>
        private static BlendShape ProcessBlendShape(Vector3[] vertices, Vector3[] normals, Vector4[] tangents, Matrix4x4 transform, Vector3[] skinnedVertices, Vector3[] skinnedNormals, Vector4[] skinnedTangents, BlendShape blendShape)
        {
            var transformedFrames = blendShape.Frames
                .Select(blendShapeFrame => ProcessBlendShapeFrame(vertices, normals, tangents, transform, skinnedVertices, skinnedNormals, skinnedTangents, blendShapeFrame))
                .ToArray();
            return new BlendShape
            {
                CompatKey = blendShape.CompatKey,
                PhysicalKey = blendShape.PhysicalKey,
                Frames = transformedFrames,
            };
        }

        /// <summary>
        /// Builds a frame by applying its deltas to the untransformed base, transforming the
        /// result, and subtracting the transformed base. For example, with a uniform scale of 2 and
        /// a vertex delta of (1,0,0), base (0,0,0) becomes (1,0,0) and then (2,0,0), so the new
        /// delta is (2,0,0).
        /// </summary>
        private static BlendShapeFrame ProcessBlendShapeFrame(Vector3[] vertices, Vector3[] normals, Vector4[] tangents, Matrix4x4 transform, Vector3[] skinnedVertices, Vector3[] skinnedNormals, Vector4[] skinnedTangents, BlendShapeFrame blendShapeFrame)
        {
            int numVertices = vertices.Length;

            // Blended normals and tangents are not renormalized here; TransformNormals and
            // TransformTangents normalize them after transforming.
            ApplyBlendShape(vertices, normals, tangents, blendShapeFrame, out var blendedVertices, out var blendedNormals, out var blendedTangents);

            var transformedVertices = TransformVertices(blendedVertices, transform);
            var transformedNormals = TransformNormals(blendedNormals, transform);
            var transformedTangents = TransformTangents(blendedTangents, transform);

            // Each base array from the caller must have the same length as vertices, because all
            // three loops index them up to numVertices.
            var transformedDeltaVertices = new Vector3[numVertices];
            for (int i = 0; i < numVertices; i++)
            {
                transformedDeltaVertices[i] = transformedVertices[i] - skinnedVertices[i];
            }

            // Both operands are unit length after normalization, so each normal delta is the
            // difference between two directions, not a transformed copy of the source delta.
            var transformedDeltaNormals = new Vector3[numVertices];
            for (int i = 0; i < numVertices; i++)
            {
                transformedDeltaNormals[i] = transformedNormals[i] - skinnedNormals[i];
            }

            // Tangent deltas keep only xyz; the w of both tangents is dropped from the difference.
            var transformedDeltaTangents = new Vector3[numVertices];
            for (int i = 0; i < numVertices; i++)
            {
                transformedDeltaTangents[i] = new Vector3(transformedTangents[i].x, transformedTangents[i].y, transformedTangents[i].z) - new Vector3(skinnedTangents[i].x, skinnedTangents[i].y, skinnedTangents[i].z);
            }

            // Weight is copied so frame ordering by weight stays the same as in the source.
            var transformedFrame = new BlendShapeFrame
            {
                Weight = blendShapeFrame.Weight,
                DeltaVertices = transformedDeltaVertices,
                DeltaNormals = transformedDeltaNormals,
                DeltaTangents = transformedDeltaTangents,
            };

            return transformedFrame;
        }

        /// <summary>
        /// Bakes a skinned mesh into static mesh. Inverse operation of pose-unskinning.
        /// </summary>
        /// <param name="mesh">The mesh to skin</param>
        /// <param name="newPoseSkeleton">The skeleton onto which the mesh is applied</param>
        /// <returns>The skinned mesh in the new pose</returns>
        public static ResolvedMesh Bake(ResolvedMesh mesh, ResolvedSkeleton newPoseSkeleton)
        {
            // Bindposes are indexed by bone slot and must line up with the pose matrices returned
            // for mesh.BoneNames.
            var bindposeMatrices = mesh.Bindposes;
            // Pose matrices come back in BoneNames order; names missing from the skeleton are
            // skipped, not filled in.
            var newPoseMatrices = GetLocalToWorldMatrices(mesh.BoneNames, newPoseSkeleton);

            // Skinning matrix = new pose times bindpose. If a bone's new pose is the inverse of
            // its bindpose, the product is identity and vertices weighted to it do not move.
            var skinningMatrices = new Matrix4x4[bindposeMatrices.Length];
            for (int i = 0; i < bindposeMatrices.Length; ++i)
                skinningMatrices[i] = newPoseMatrices[i] * bindposeMatrices[i];

            var vertices = mesh.Vertices;
            var normals = mesh.Normals;
            var tangents = mesh.Tangents;

            var boneWeights = mesh.BoneWeights;
            // Bounds are produced by the vertex job together with the skinned positions.
            var skinnedVertices = SkinVertices(vertices, boneWeights, skinningMatrices, out var bounds);
            var skinnedNormals = SkinNormals(normals, boneWeights, skinningMatrices);
            var skinnedTangents = SkinTangents(tangents, boneWeights, skinningMatrices);

            // Blend shapes are processed after the base vertices are skinned, because each frame's
            // new delta is measured against skinnedVertices.
            var bakedBlendShapes = mesh.BlendShapes
                .Select(blendShape => ProcessBlendShape(vertices, boneWeights, skinningMatrices, skinnedVertices, blendShape))
                .ToArray();

            // The new bindposes are the inverse of the new pose. Baking again with the same pose
            // gives identity skinning matrices, so the baked mesh stays where it is.
            var newBindposeMatrices = newPoseMatrices
                .Select(matrix => matrix.inverse)
                .ToArray();

            // Bone weights are kept, so the baked mesh can still be skinned with the new
            // bindposes.
            return new ResolvedMesh
            {
                Vertices = skinnedVertices,
                Normals = skinnedNormals,
                Tangents = skinnedTangents,

                Colors = mesh.Colors,

                UV = mesh.UV,
                UV2 = mesh.UV2,
                UV3 = mesh.UV3,
                UV4 = mesh.UV4,
                UV5 = mesh.UV5,
                UV6 = mesh.UV6,
                UV7 = mesh.UV7,
                UV8 = mesh.UV8,

                BoneWeights = mesh.BoneWeights, // VertexBufferとして扱われる

                BlendShapes = bakedBlendShapes,

                Submeshes = mesh.Submeshes,

                BoneNames = mesh.BoneNames,
                Bindposes = newBindposeMatrices,

                Bounds = bounds,
            };
        }

        /// <summary>
        /// Bakes a skinned mesh into static mesh. Inverse operation of pose-unskinning.
        /// </summary>
        /// <param name="mesh">The mesh to skin</param>
        /// <param name="newPoseMatrices">New pose of the skeleton</param>
        public static void BakeInplace(ResolvedMesh mesh, Matrix4x4[] newPoseMatrices, BlendShape[] additionalBlendShapes, Vector3[] skinnedVertices, Vector3[] skinnedNormals, Vector4[] skinnedTangents, BlendShape[] skinnedBlendShapes, out Matrix4x4[] newBindposeMatrices, out Bounds newBounds)
        {
            // Writes into caller-owned buffers: skinnedVertices, and skinnedNormals and
            // skinnedTangents when given, must match the mesh vertex count, and each entry of
            // skinnedBlendShapes must already hold frames of the right size.
            var bindposeMatrices = mesh.Bindposes;

            // On a count mismatch nothing is skinned: output buffers keep their old contents, and
            // the mesh's own bindposes and bounds are returned.
            if (newPoseMatrices.Length != bindposeMatrices.Length)
            {
                newBindposeMatrices = mesh.Bindposes;
                newBounds = mesh.Bounds;
                return;
            }

            // Same skinning-matrix rule as Bake: new pose times bindpose, one per bone slot.
            var skinningMatrices = new Matrix4x4[bindposeMatrices.Length];
            for (int i = 0; i < bindposeMatrices.Length; ++i)
                skinningMatrices[i] = newPoseMatrices[i] * bindposeMatrices[i];

            var vertices = mesh.Vertices;
            var normals = mesh.Normals;
            var tangents = mesh.Tangents;

            var boneWeights = mesh.BoneWeights;
            // Vertices are always skinned; normals and tangents only when an output buffer is
            // supplied.
            SkinVerticesInplace(vertices, boneWeights, skinningMatrices, skinnedVertices, out newBounds);
            if (skinnedNormals != null)
            {
                SkinNormalsInplace(normals, boneWeights, skinningMatrices, skinnedNormals);
            }
            if (skinnedTangents != null)
            {
                SkinTangentsInplace(tangents, boneWeights, skinningMatrices, skinnedTangents);
            }

            // Each output blend shape is matched to its source by CompatKey; its own CompatKey
            // picks the source, and its frames are overwritten.
            for (int i = 0; i < skinnedBlendShapes.Length; ++i)
            {
                BlendShape blendShape = null;

                // The scan does not stop at the first hit, so with duplicate keys the last match
                // wins.
                for (int j = 0; j < mesh.BlendShapes.Length; ++j)
                {
                    if (skinnedBlendShapes[i].CompatKey == mesh.BlendShapes[j].CompatKey)
                        blendShape = mesh.BlendShapes[j];
                }

                // Additional blend shapes are searched after the mesh's own, so on a shared key
                // they take precedence.
                for (int j = 0; j < additionalBlendShapes.Length; ++j)
                {
                    if (skinnedBlendShapes[i].CompatKey == additionalBlendShapes[j].CompatKey)
                        blendShape = additionalBlendShapes[j];
                }

                // With no source found the output blend shape is left as it was, and only a
                // warning is logged.
                if (blendShape == null)
                {
                    Debug.LogWarning($"BlendShape {skinnedBlendShapes[i].CompatKey} not found in original mesh");
                }
                else
                {
                    ProcessBlendShapeInplace(vertices, boneWeights, skinningMatrices, skinnedVertices, blendShape, skinnedBlendShapes[i]);
                }
            }

            // Same bindpose rule as Bake: inverse of each new pose matrix.
            newBindposeMatrices = newPoseMatrices
                .Select(matrix => matrix.inverse)
                .ToArray();
        }

        /// <summary>
        /// Skins only the positions of a mesh fringe into skinnedVertices; normals, tangents and
        /// blend shapes are not touched.
        /// </summary>
        internal static void BakeFringeInplace(MeshFringe<ResolvedMesh, ResolvedBoneId> meshFringe, Matrix4x4[] newPoseMatrices, Vector3[] skinnedVertices)
        {
            var bindposeMatrices = meshFringe.Bindposes;

            // On a count mismatch the output buffer is left unchanged.
            if (newPoseMatrices.Length != bindposeMatrices.Length)
                return;

            var skinningMatrices = new Matrix4x4[bindposeMatrices.Length];
            for (int i = 0; i < bindposeMatrices.Length; ++i)
                skinningMatrices[i] = newPoseMatrices[i] * bindposeMatrices[i];

            var boneWeights = meshFringe.BoneWeights;
            // The bounds computed by the job are not passed back to the caller.
            SkinVerticesInplace(meshFringe.Vertices, boneWeights, skinningMatrices, skinnedVertices, out var newBounds);
        }

        /// <summary>
        /// Computes the pose matrices of a skeleton in a given pose.
        /// </summary>
        /// <typeparam name="DerivedSkeleton">Skeleton class</typeparam>
        /// <typeparam name="DerivedBone">Bone class</typeparam>
        /// <param name="boneNames">List of bone names</param>
        /// <param name="poseSkeleton">The skeleton in a given pose</param>
        public static Matrix4x4[] GetLocalToWorldMatrices<DerivedSkeleton, DerivedBone, DerivedBoneId>(DerivedBoneId[] boneNames, Skeleton<DerivedSkeleton, DerivedBone, DerivedBoneId> poseSkeleton)
            where DerivedSkeleton : Skeleton<DerivedSkeleton, DerivedBone, DerivedBoneId>, new()
            where DerivedBone : Bone<DerivedBone, DerivedBoneId>, new()
            where DerivedBoneId : PrimitiveWrapper<string>
        {
            // One recursive pass from the root fills the dictionary with every bone's world
            // matrix, with the identity as the root's parent.
            var localToWorldMatrices = new Dictionary<DerivedBoneId, Matrix4x4>();
            GetLocalToWorldMatricesAux(Matrix4x4.identity, poseSkeleton.RootBone, localToWorldMatrices);
            // The result follows the order of boneNames and is shorter than it when some names are
            // absent from the skeleton.
            return boneNames
                .Where(boneName => localToWorldMatrices.ContainsKey(boneName))
                .Select(boneName => localToWorldMatrices[boneName])
                .ToArray();
        }

        /// <summary>
        /// Picks matrices from a precomputed map in boneNames order, skipping names not in the map,
        /// just as GetLocalToWorldMatrices does.
        /// </summary>
        public static Matrix4x4[] SkeletonTransformsToPoseMatrices<DerivedBoneId>(DerivedBoneId[] boneNames, Dictionary<DerivedBoneId, Matrix4x4> poseSkeletonTransforms)
            where DerivedBoneId : PrimitiveWrapper<string>
        {
            return boneNames
                .Where(boneName => poseSkeletonTransforms.ContainsKey(boneName))
                .Select(boneName => poseSkeletonTransforms[boneName])
                .ToArray();
        }

        /// <summary>
        /// Returns the whole id-to-matrix map, so several bone-name lists can be resolved against
        /// one traversal through SkeletonTransformsToPoseMatrices.
        /// </summary>
        public static Dictionary<DerivedBoneId, Matrix4x4> GetSkeletonTransforms<DerivedSkeleton, DerivedBone, DerivedBoneId>(Skeleton<DerivedSkeleton, DerivedBone, DerivedBoneId> poseSkeleton)
            where DerivedSkeleton : Skeleton<DerivedSkeleton, DerivedBone, DerivedBoneId>, new()
            where DerivedBone : Bone<DerivedBone, DerivedBoneId>, new()
            where DerivedBoneId : PrimitiveWrapper<string>
        {
            var localToWorldMatrices = new Dictionary<DerivedBoneId, Matrix4x4>();
            GetLocalToWorldMatricesAux(Matrix4x4.identity, poseSkeleton.RootBone, localToWorldMatrices);
            return localToWorldMatrices;
        }

        /// <summary>
        /// Computes the local to world matrices of an individual bone. Enumerates through bone tree recursive manner.
        /// </summary>
        /// <typeparam name="DerivedBone">The bone class</typeparam>
        /// <param name="parentLocalToWorldMatrix">The parent's local to world matrix</param>
        /// <param name="bone">The bone for which this function computes the local to world matrix</param>
        /// <param name="localToWorldMatrices">a collection to append the computed local to world matrix to</param>
        private static void GetLocalToWorldMatricesAux<DerivedBone, DerivedBoneId>(Matrix4x4 parentLocalToWorldMatrix, DerivedBone bone, Dictionary<DerivedBoneId, Matrix4x4> localToWorldMatrices)
            where DerivedBone : Bone<DerivedBone, DerivedBoneId>, new()
            where DerivedBoneId : PrimitiveWrapper<string>
        {
            // The local matrix is built as translate * rotate * scale, so scale is applied first,
            // then rotation, then translation.
            var scale = Matrix4x4.Scale(bone.Transform.Scale);
            var rotate = Matrix4x4.Rotate(bone.Transform.Rotation);
            var translate = Matrix4x4.Translate(bone.Transform.Position);
            var transform = translate * rotate * scale;
            // Parent world matrix times local matrix gives this bone's world matrix, which is then
            // passed down as the parent for its children.
            var poseMatrix = parentLocalToWorldMatrix * transform;

            // Indexer assignment means a duplicate bone id overwrites the matrix stored by an
            // earlier bone with that id.
            localToWorldMatrices[bone.Id] = poseMatrix;
            // Recursion goes as deep as the bone tree.
            foreach (var child in bone.Children.Values)
            {
                GetLocalToWorldMatricesAux(poseMatrix, child, localToWorldMatrices);
            }
        }

        /// <summary>
        /// Computes the world to local matrices of a skeleton in a given pose.
        /// </summary>
        /// <param name="boneNames">List of bone names</param>
        /// <param name="poseSkeleton">The skeleton in a given pose</param>
        public static Matrix4x4[] GetWorldToLocalMatrices(ResolvedBoneId[] boneNames, ResolvedSkeleton poseSkeleton)
        {
            // Each local-to-world matrix is inverted, keeping the order and the skipping of
            // missing names from GetLocalToWorldMatrices.
            return GetLocalToWorldMatrices(boneNames, poseSkeleton)
                .Select(localToWorldMatrix => localToWorldMatrix.inverse)
                .ToArray();
        }

        /// <summary>
        /// Allocates a result array of the input length and lets SkinVerticesInplace fill it and
        /// compute bounds.
        /// </summary>
        private static Vector3[] SkinVertices(Vector3[] vertices, BoneWeight[] boneWeights, Matrix4x4[] skinningMatrices, out Bounds bounds)
        {
            var skinnedVertices = new Vector3[vertices.Length];
            SkinVerticesInplace(vertices, boneWeights, skinningMatrices, skinnedVertices, out bounds);
            return skinnedVertices;
        }

        /// <summary>
        /// Pins the managed arrays, runs BakeVerticesJob on their raw pointers, and waits for it
        /// before returning.
        /// </summary>
        private static unsafe void SkinVerticesInplace(Vector3[] vertices, BoneWeight[] boneWeights, Matrix4x4[] skinningMatrices, Vector3[] resultVertices, out Bounds bounds)
        {
            // Null inputs are rejected before anything is pinned or allocated.
            if (vertices == null)
                throw new ArgumentNullException(nameof(vertices));
            if (boneWeights == null)
                throw new ArgumentNullException(nameof(boneWeights));
            if (skinningMatrices == null)
                throw new ArgumentNullException(nameof(skinningMatrices));
            if (resultVertices == null)
                throw new ArgumentNullException(nameof(resultVertices));

            // Every per-vertex array must have exactly numVertices entries, because the job reads
            // and writes through raw pointers with no bounds checks.
            int numVertices = vertices.Length;
            if (boneWeights.Length != numVertices)
                throw new ArgumentException($"{nameof(boneWeights)}.Length != {nameof(vertices)}.Length");
            if (resultVertices.Length != numVertices)
                throw new ArgumentException($"{nameof(resultVertices)}.Length != {nameof(vertices)}.Length");
            // At least one skinning matrix is required when there are vertices, since
            // ClampBoneIndex needs a valid index range.
            if (numVertices > 0 && skinningMatrices.Length == 0)
                throw new ArgumentException($"{nameof(skinningMatrices)}.Length == 0");

            // Handles are nullable so the finally block frees only those that were actually pinned
            // if an exception stops pinning partway.
            GCHandle? verticesHandle = null, boneWeightsHandle = null, skinningMatricesHandle = null, resultVerticesHandle = null;
            Vector3* verticesPtr;
            BoneWeight* boneWeightsPtr;
            Matrix4x4* skinningMatricesPtr;
            Vector3* resultVerticesPtr;

            // The job writes bounds through this native container; it is read after completion and
            // disposed in the finally block.
            var boundsReference = new NativeReference<Bounds>(Allocator.TempJob, NativeArrayOptions.UninitializedMemory);
            var jobHandle = default(JobHandle);

            // Pinning keeps the garbage collector from moving the arrays while the job reads and
            // writes through pointers into them.
            try
            {
                PinnedArrayUtil.GetPinnedArrayPointer<Vector3>(vertices, out var verticesHandle_, out verticesPtr);
                verticesHandle = verticesHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<BoneWeight>(boneWeights, out var boneWeightsHandle_, out boneWeightsPtr);
                boneWeightsHandle = boneWeightsHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<Matrix4x4>(skinningMatrices, out var skinningMatricesHandle_, out skinningMatricesPtr);
                skinningMatricesHandle = skinningMatricesHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<Vector3>(resultVertices, out var resultVerticesHandle_, out resultVerticesPtr);
                resultVerticesHandle = resultVerticesHandle_;

                var bakeVerticesJob = new BakeVerticesJob(numVertices, verticesPtr, resultVerticesPtr, boneWeightsPtr, skinningMatrices.Length, skinningMatricesPtr, boundsReference);
                jobHandle = bakeVerticesJob.Schedule();
            }
            finally
            {
                // The job must finish before the handles are freed; otherwise the arrays could
                // move while the job still reads or writes them.
                jobHandle.Complete();
                bounds = boundsReference.Value;

                // Handles are freed only after Complete, and the bounds value is read before the
                // native reference is disposed.
                verticesHandle?.Free();
                boneWeightsHandle?.Free();
                skinningMatricesHandle?.Free();
                resultVerticesHandle?.Free();

                boundsReference.Dispose();
            }
        }

        /// <summary>
        /// Computes linear-blend-skinned positions and their bounds in one Burst-compiled pass over
        /// raw pointers.
        /// </summary>
        [BurstCompile]
        private struct BakeVerticesJob : IJob
        {
            /// <summary>
            /// The pointers refer to pinned managed arrays owned by the caller; the job does not
            /// own or free them.
            /// </summary>
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Vector3* _sourceVertices;
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Vector3* _destinationVertices;

            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe BoneWeight* _boneWeights;
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Matrix4x4* _skinningMatrices;

            /// <summary>
            /// Marked write-only because the job only stores the final bounds and never reads this
            /// value.
            /// </summary>
            [NoAlias, WriteOnly]
            private NativeReference<Bounds> _bounds;

            private readonly int _numVertices;
            private readonly int _numSkinningMatrices;

            /// <summary>
            /// Stores the pointers and counts; the caller guarantees that every buffer has
            /// numVertices entries and skinningMatrices has numSkinningMatrices entries.
            /// </summary>
            public unsafe BakeVerticesJob(int numVertices, Vector3* sourceVertices, Vector3* destinationVertices, BoneWeight* boneWeights, int numSkinningMatrices, Matrix4x4* skinningMatrices, NativeReference<Bounds> bounds)
            {
                _numVertices = numVertices;

                _sourceVertices = sourceVertices;
                _destinationVertices = destinationVertices;

                _boneWeights = boneWeights;
                _numSkinningMatrices = numSkinningMatrices;
                _skinningMatrices = skinningMatrices;

                _bounds = bounds;
            }

            public unsafe void Execute()
            {
                for (int i = 0; i < _numVertices; ++i)
                {
                    var vertex = _sourceVertices[i];
                    var boneWeight = _boneWeights[i];
                    var skinnedVertex = Vector3.zero;
                    // Each vertex is the weighted sum of its four bone transforms. With weights
                    // 0.75 and 0.25, where bone 0 moves by +2 in x and bone 1 is identity, (0,0,0)
                    // becomes (1.5,0,0). Weights are used as given and are not renormalized here.
                    skinnedVertex += boneWeight.weight0 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex0, _numSkinningMatrices)].MultiplyPoint3x4(vertex);
                    skinnedVertex += boneWeight.weight1 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex1, _numSkinningMatrices)].MultiplyPoint3x4(vertex);
                    skinnedVertex += boneWeight.weight2 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex2, _numSkinningMatrices)].MultiplyPoint3x4(vertex);
                    skinnedVertex += boneWeight.weight3 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex3, _numSkinningMatrices)].MultiplyPoint3x4(vertex);
                    _destinationVertices[i] = skinnedVertex;
                }

                // With no vertices the bounds are a zero box at the origin, which also avoids
                // reading a first vertex that does not exist.
                if (_numVertices == 0)
                {
                    _bounds.Value = new Bounds(Vector3.zero, Vector3.zero);
                    return;
                }

                // The box starts as zero size at the first skinned vertex and grows to enclose the
                // rest.
                var bounds = new Bounds(*_destinationVertices, Vector3.zero);
                for (int i = 0; i < _numVertices; ++i)
                    bounds.Encapsulate(_destinationVertices[i]);
                _bounds.Value = bounds;
            }
        }

        /// <summary>
        /// Out-of-range bone indices are pulled into [0, numSkinningMatrices - 1]; with 3 matrices,
        /// index 5 maps to 2 and -1 maps to 0.
        /// </summary>
        private static int ClampBoneIndex(int boneIndex, int numSkinningMatrices)
        {
            return Mathf.Clamp(boneIndex, 0, numSkinningMatrices - 1);
        }

        /// <summary>
        /// Allocates a result array of the input length and lets SkinNormalsInplace fill it.
        /// </summary>
        private static Vector3[] SkinNormals(Vector3[] normals, BoneWeight[] boneWeights, Matrix4x4[] skinningMatrices)
        {
            var skinnedNormals = new Vector3[normals.Length];
            SkinNormalsInplace(normals, boneWeights, skinningMatrices, skinnedNormals);
            return skinnedNormals;
        }

        /// <summary>
        /// Same pinning, validation and complete-before-unpin order as SkinVerticesInplace, but
        /// without computing bounds.
        /// </summary>
        private static unsafe void SkinNormalsInplace(Vector3[] normals, BoneWeight[] boneWeights, Matrix4x4[] skinningMatrices, Vector3[] resultNormals)
        {
            if (normals == null)
                throw new ArgumentNullException(nameof(normals));
            if (boneWeights == null)
                throw new ArgumentNullException(nameof(boneWeights));
            if (skinningMatrices == null)
                throw new ArgumentNullException(nameof(skinningMatrices));
            if (resultNormals == null)
                throw new ArgumentNullException(nameof(resultNormals));

            int numVertices = normals.Length;
            if (boneWeights.Length != numVertices)
                throw new ArgumentException($"{nameof(boneWeights)}.Length != {nameof(normals)}.Length");
            if (resultNormals.Length != numVertices)
                throw new ArgumentException($"{nameof(resultNormals)}.Length != {nameof(normals)}.Length");
            if (numVertices > 0 && skinningMatrices.Length == 0)
                throw new ArgumentException($"{nameof(skinningMatrices)}.Length == 0");

            // Nullable handles let the finally block free only those actually pinned.
            GCHandle? normalsHandle = null, boneWeightsHandle = null, skinningMatricesHandle = null, resultNormalsHandle = null;
            Vector3* normalsPtr;
            BoneWeight* boneWeightsPtr;
            Matrix4x4* skinningMatricesPtr;
            Vector3* resultNormalsPtr;

            var jobHandle = default(JobHandle);

            try
            {
                PinnedArrayUtil.GetPinnedArrayPointer<Vector3>(normals, out var normalsHandle_, out normalsPtr);
                normalsHandle = normalsHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<BoneWeight>(boneWeights, out var boneWeightsHandle_, out boneWeightsPtr);
                boneWeightsHandle = boneWeightsHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<Matrix4x4>(skinningMatrices, out var skinningMatricesHandle_, out skinningMatricesPtr);
                skinningMatricesHandle = skinningMatricesHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<Vector3>(resultNormals, out var resultNormalsHandle_, out resultNormalsPtr);
                resultNormalsHandle = resultNormalsHandle_;

                var bakeNormalsJob = new BakeNormalsJob(numVertices, normalsPtr, resultNormalsPtr, boneWeightsPtr, skinningMatrices.Length, skinningMatricesPtr);
                jobHandle = bakeNormalsJob.Schedule();
            }
            finally
            {
                // Waiting here keeps the pinned arrays alive and in place for the full run of the
                // job.
                jobHandle.Complete();

                normalsHandle?.Free();
                boneWeightsHandle?.Free();
                skinningMatricesHandle?.Free();
                resultNormalsHandle?.Free();
            }
        }

        /// <summary>
        /// Skins normals by the weighted sum of the bone matrices without translation, then
        /// renormalizes each result.
        /// </summary>
        [BurstCompile]
        private struct BakeNormalsJob : IJob
        {
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Vector3* _sourceNormals;
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Vector3* _destinationNormals;

            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe BoneWeight * _boneWeights;
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Matrix4x4 * _skinningMatrices;

            private readonly int _numVertices;
            private readonly int _numSkinningMatrices;

            public unsafe BakeNormalsJob(int numVertices, Vector3* sourceNormals, Vector3* destinationNormals, BoneWeight* boneWeights, int numSkinningMatrices, Matrix4x4* skinningMatrices)
            {
                _numVertices = numVertices;

                _sourceNormals = sourceNormals;
                _destinationNormals = destinationNormals;

                _boneWeights = boneWeights;
                _numSkinningMatrices = numSkinningMatrices;
                _skinningMatrices = skinningMatrices;
            }

            /// <summary>
            /// Uses the same clamped bone lookup as the vertex job, so the same weights drive both
            /// positions and normals.
            /// </summary>
            public unsafe void Execute()
            {
                for (int i = 0; i < _numVertices; ++i)
                {
                    var normal = _sourceNormals[i];
                    var boneWeight = _boneWeights[i];
                    var skinnedNormal = Vector3.zero;
                    skinnedNormal += boneWeight.weight0 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex0, _numSkinningMatrices)].MultiplyVector(normal);
                    skinnedNormal += boneWeight.weight1 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex1, _numSkinningMatrices)].MultiplyVector(normal);
                    skinnedNormal += boneWeight.weight2 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex2, _numSkinningMatrices)].MultiplyVector(normal);
                    skinnedNormal += boneWeight.weight3 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex3, _numSkinningMatrices)].MultiplyVector(normal);
                    // Normalization removes length changes from scale and weight sums; Unity
                    // returns a zero vector when the sum is near zero.
                    _destinationNormals[i] = skinnedNormal.normalized;
                }
            }
        }

        /// <summary>
        /// Allocates a result array of the input length and lets SkinTangentsInplace fill it.
        /// </summary>
        private static Vector4[] SkinTangents(Vector4[] tangents, BoneWeight[] boneWeights, Matrix4x4[] skinningMatrices)
        {
            var skinnedTangents = new Vector4[tangents.Length];
            SkinTangentsInplace(tangents, boneWeights, skinningMatrices, skinnedTangents);
            return skinnedTangents;
        }

        /// <summary>
        /// Runs as a plain managed loop rather than a job; boneWeights and resultTangents must have
        /// at least tangents.Length entries.
        /// </summary>
        private static void SkinTangentsInplace(Vector4[] tangents, BoneWeight[] boneWeights, Matrix4x4[] skinningMatrices, Vector4[] resultTangents)
        {
            for (int i = 0; i < tangents.Length; i++)
            {
                var tangent = tangents[i];
                var tangentInt = new Vector3(tangent.x, tangent.y, tangent.z);
                var boneWeight = boneWeights[i];
                var skinnedTangentInt = Vector3.zero;
                // Same clamped, weighted blend as the normal job, applied to the xyz of the
                // tangent only.
                skinnedTangentInt += boneWeight.weight0 * skinningMatrices[ClampBoneIndex(boneWeight.boneIndex0, skinningMatrices.Length)].MultiplyVector(tangentInt);
                skinnedTangentInt += boneWeight.weight1 * skinningMatrices[ClampBoneIndex(boneWeight.boneIndex1, skinningMatrices.Length)].MultiplyVector(tangentInt);
                skinnedTangentInt += boneWeight.weight2 * skinningMatrices[ClampBoneIndex(boneWeight.boneIndex2, skinningMatrices.Length)].MultiplyVector(tangentInt);
                skinnedTangentInt += boneWeight.weight3 * skinningMatrices[ClampBoneIndex(boneWeight.boneIndex3, skinningMatrices.Length)].MultiplyVector(tangentInt);
                var skinnedTangent = skinnedTangentInt.normalized;
                // The handedness sign in w is copied unchanged from the source tangent.
                var skinnedTangent2 = new Vector4(skinnedTangent.x, skinnedTangent.y, skinnedTangent.z, tangent.w);
                resultTangents[i] = skinnedTangent2;
            }
        }

        /// <summary>
        /// Deep-clones the source so the result has its own frame arrays of the right size, then
        /// rewrites their vertex deltas. Normal and tangent deltas stay as they were cloned.
        /// </summary>
        private static BlendShape ProcessBlendShape(Vector3[] vertices, BoneWeight[] boneWeights, Matrix4x4[] skinningMatrices, Vector3[] skinnedVertices, BlendShape blendShape)
        {
            var blendShapeResult = blendShape.CloneDeep();
            ProcessBlendShapeInplace(vertices, boneWeights, skinningMatrices, skinnedVertices, blendShape, blendShapeResult);
            return blendShapeResult;
        }

        /// <summary>
        /// Iterates over the result's frames, so the source must have at least as many frames;
        /// frame i of the source fills frame i of the result.
        /// </summary>
        private static void ProcessBlendShapeInplace(Vector3[] vertices, BoneWeight[] boneWeights, Matrix4x4[] skinningMatrices, Vector3[] skinnedVertices, BlendShape blendShape, BlendShape resultBlendShape)
        {
            resultBlendShape.CompatKey = blendShape.CompatKey;
            resultBlendShape.PhysicalKey = blendShape.PhysicalKey;
            for (int i = 0; i < resultBlendShape.Frames.Length; ++i)
                ProcessBlendShapeFrameInplace(vertices, boneWeights, skinningMatrices, skinnedVertices, blendShape.Frames[i], resultBlendShape.Frames[i]);
        }

        /// <summary>
        /// Rewrites only DeltaVertices and Weight of the result frame, and keeps the same pinning
        /// and complete-before-unpin order as the other job wrappers.
        /// </summary>
        private static unsafe void ProcessBlendShapeFrameInplace(Vector3[] vertices, BoneWeight[] boneWeights, Matrix4x4[] skinningMatrices, Vector3[] skinnedVertices, BlendShapeFrame blendShapeFrame, BlendShapeFrame resultBlendShapeFrame)
        {
            if (vertices == null)
                throw new ArgumentNullException(nameof(vertices));
            if (boneWeights == null)
                throw new ArgumentNullException(nameof(boneWeights));
            if (skinningMatrices == null)
                throw new ArgumentNullException(nameof(skinningMatrices));
            if (skinnedVertices == null)
                throw new ArgumentNullException(nameof(skinnedVertices));
            if (blendShapeFrame?.DeltaVertices == null)
                throw new ArgumentException($"{nameof(blendShapeFrame)}.{nameof(blendShapeFrame.DeltaVertices)} == null");
            if (resultBlendShapeFrame?.DeltaVertices == null)
                throw new ArgumentException($"{nameof(resultBlendShapeFrame)}.{nameof(resultBlendShapeFrame.DeltaVertices)} == null");

            int numVertices = vertices.Length;
            if (boneWeights.Length != numVertices)
                throw new ArgumentException($"{nameof(boneWeights)}.Length != {nameof(vertices)}.Length");
            if (skinnedVertices.Length != numVertices)
                throw new ArgumentException($"{nameof(skinnedVertices)}.Length != {nameof(vertices)}.Length");
            if (blendShapeFrame.DeltaVertices.Length != numVertices)
                throw new ArgumentException($"{nameof(blendShapeFrame)}.{nameof(blendShapeFrame.DeltaVertices)}.Length != {nameof(vertices)}.Length");
            if (resultBlendShapeFrame.DeltaVertices.Length != numVertices)
                throw new ArgumentException($"{nameof(resultBlendShapeFrame)}.{nameof(resultBlendShapeFrame.DeltaVertices)}.Length != {nameof(vertices)}.Length");
            if (numVertices > 0 && skinningMatrices.Length == 0)
                throw new ArgumentException($"{nameof(skinningMatrices)}.Length == 0");

            // Six arrays are pinned; nullable handles let the finally block free only those
            // actually pinned.
            GCHandle? verticesHandle = null, boneWeightsHandle = null, skinningMatricesHandle = null, skinnedVerticesHandle = null, blendShapeFrameDeltaVerticesHandle = null, resultBlendShapeFrameDeltaVerticesHandle = null;
            Vector3* verticesPtr;
            BoneWeight* boneWeightsPtr;
            Matrix4x4* skinningMatricesPtr;
            Vector3* skinnedVerticesPtr;
            Vector3* blendShapeFrameDeltaVerticesPtr;
            Vector3* resultBlendShapeFrameDeltaVerticesPtr;

            var jobHandle = default(JobHandle);

            try
            {
                PinnedArrayUtil.GetPinnedArrayPointer<Vector3>(vertices, out var verticesHandle_, out verticesPtr);
                verticesHandle = verticesHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<BoneWeight>(boneWeights, out var boneWeightsHandle_, out boneWeightsPtr);
                boneWeightsHandle = boneWeightsHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<Matrix4x4>(skinningMatrices, out var skinningMatricesHandle_, out skinningMatricesPtr);
                skinningMatricesHandle = skinningMatricesHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<Vector3>(skinnedVertices, out var skinnedVerticesHandle_, out skinnedVerticesPtr);
                skinnedVerticesHandle = skinnedVerticesHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<Vector3>(blendShapeFrame.DeltaVertices, out var blendShapeFrameDeltaVerticesHandle_, out blendShapeFrameDeltaVerticesPtr);
                blendShapeFrameDeltaVerticesHandle = blendShapeFrameDeltaVerticesHandle_;
                PinnedArrayUtil.GetPinnedArrayPointer<Vector3>(resultBlendShapeFrame.DeltaVertices, out var resultBlendShapeFrameDeltaVerticesHandle_, out resultBlendShapeFrameDeltaVerticesPtr);
                resultBlendShapeFrameDeltaVerticesHandle = resultBlendShapeFrameDeltaVerticesHandle_;

                var bakeBlendShapeFrameJob = new BakeBlendShapeFrameJob(numVertices, verticesPtr, skinnedVerticesPtr, boneWeightsPtr, blendShapeFrameDeltaVerticesPtr, resultBlendShapeFrameDeltaVerticesPtr, skinningMatrices.Length, skinningMatricesPtr);
                jobHandle = bakeBlendShapeFrameJob.Schedule();
            }
            finally
            {
                // The job must finish before any of the six handles is freed.
                jobHandle.Complete();

                verticesHandle?.Free();
                boneWeightsHandle?.Free();
                skinningMatricesHandle?.Free();
                skinnedVerticesHandle?.Free();
                blendShapeFrameDeltaVerticesHandle?.Free();
                resultBlendShapeFrameDeltaVerticesHandle?.Free();
            }

            // Weight is copied after the job, once the delta array has been filled.
            resultBlendShapeFrame.Weight = blendShapeFrame.Weight;
        }

        /// <summary>
        /// For each vertex, skins base plus delta with that vertex's weights and stores the
        /// difference from the already skinned base as the new delta.
        /// </summary>
        [BurstCompile]
        private struct BakeBlendShapeFrameJob : IJob
        {
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Vector3* _sourceVertices;
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Vector3* _skinnedVertices;
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe BoneWeight* _boneWeights;
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Vector3* _sourceDeltaVertices;
            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Vector3* _destinationDeltaVertices;

            [NativeDisableUnsafePtrRestriction, NoAlias]
            private readonly unsafe Matrix4x4* _skinningMatrices;

            private readonly int _numVertices;
            private readonly int _numSkinningMatrices;

            public unsafe BakeBlendShapeFrameJob(int numVertices, Vector3* sourceVertices, Vector3* skinnedVertices, BoneWeight* boneWeights, Vector3* sourceDeltaVertices, Vector3* destinationDeltaVertices, int numSkinningMatrices, Matrix4x4* skinningMatrices)
            {
                _numVertices = numVertices;

                _sourceVertices = sourceVertices;
                _skinnedVertices = skinnedVertices;
                _boneWeights = boneWeights;

                _sourceDeltaVertices = sourceDeltaVertices;
                _destinationDeltaVertices = destinationDeltaVertices;

                _numSkinningMatrices = numSkinningMatrices;
                _skinningMatrices = skinningMatrices;
            }

            public unsafe void Execute()
            {
                for (int i = 0; i < _numVertices; ++i)
                {
                    var vertex = _sourceVertices[i];
                    var deltaVertex = _sourceDeltaVertices[i];
                    // The delta is added before skinning, so the new delta reflects the pose, not
                    // just a copy of the source delta.
                    var newVertex = vertex + deltaVertex;

                    var boneWeight = _boneWeights[i];
                    // Same clamped four-bone weighted sum as BakeVerticesJob, applied to the
                    // displaced position.
                    var unskinnedNewVertex = Vector3.zero
                        + boneWeight.weight0 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex0, _numSkinningMatrices)].MultiplyPoint3x4(newVertex)
                        + boneWeight.weight1 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex1, _numSkinningMatrices)].MultiplyPoint3x4(newVertex)
                        + boneWeight.weight2 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex2, _numSkinningMatrices)].MultiplyPoint3x4(newVertex)
                        + boneWeight.weight3 * _skinningMatrices[ClampBoneIndex(boneWeight.boneIndex3, _numSkinningMatrices)].MultiplyPoint3x4(newVertex);

                    var skinnedVertex = _skinnedVertices[i];
                    // Subtracting the skinned base makes the new delta relative to the baked mesh.
                    // With identity skinning matrices and weights summing to 1 it equals the
                    // source delta.
                    var blendShapeVertex = unskinnedNewVertex - skinnedVertex;
                    _destinationDeltaVertices[i] = blendShapeVertex;
                }
            }
        }

        /// <summary>
        /// Allocates output arrays of the vertex count, including normals and tangents, then fills
        /// them by adding the frame's deltas.
        /// </summary>
        private static void ApplyBlendShape(Vector3[] vertices, Vector3[] normals, Vector4[] tangents, BlendShapeFrame blendShapeFrame, out Vector3[] resultVertices, out Vector3[] resultNormals, out Vector4[] resultTangents)
        {
            int numVertices = vertices.Length;
            resultVertices = new Vector3[numVertices];
            resultNormals = new Vector3[numVertices];
            resultTangents = new Vector4[numVertices];
            ApplyBlendShapeInplace(vertices, normals, tangents, blendShapeFrame, resultVertices, resultNormals, resultTangents);
        }

        /// <summary>
        /// Vertices set the loop count; normals, tangents and every result array are indexed up to
        /// it.
        /// </summary>
        private static void ApplyBlendShapeInplace(Vector3[] vertices, Vector3[] normals, Vector4[] tangents, BlendShapeFrame blendShapeFrame, Vector3[] resultVertices, Vector3[] resultNormals, Vector4[] resultTangents)
        {
            int numVertices = vertices.Length;
            var deltaVertices = blendShapeFrame.DeltaVertices;
            var deltaNormals = blendShapeFrame.DeltaNormals;
            var deltaTangents = blendShapeFrame.DeltaTangents;
            for (int i = 0; i < numVertices; ++i)
            {
                // The three delta arrays must be at least as long as vertices.
                resultVertices[i] = vertices[i] + deltaVertices[i];
                resultNormals[i] = normals[i] + deltaNormals[i];
                // The Vector3 delta is widened to a Vector4 with w = 0, so the tangent's w passes
                // through unchanged.
                resultTangents[i] = tangents[i] + (Vector4)deltaTangents[i];
            }
        }
    }
}
