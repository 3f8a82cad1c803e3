/*
 * Bakes a mesh's blend shapes into plain geometry. Each requested key with a non-zero weight
 * selects one frame of the matching blend shape. That frame's deltas, scaled by the requested
 * weight divided by the frame's own weight, are added to copies of the source positions, normals
 * and tangents. Positions are summed in a Burst job that reads pinned managed arrays through raw
 * pointers. Normals, tangents and fringe vertices are summed on the calling thread, and normals
 * and tangents are then renormalized. Bake builds a new mesh from the results with its blend shape
 * list emptied, while the Inplace variants write into arrays the caller supplies.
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
    public static class BlendShapeUtil
    {
        /// <summary>
        /// Returns a new mesh whose geometry has the weighted blend shapes applied, and leaves the
        /// source mesh's own arrays as they are. The new() constraint lets the method create the
        /// result type directly, and every remaining array is copied with ToArray.
        /// </summary>
        public static DerivedMesh Bake<DerivedMesh, BoneId>(DerivedMesh mesh, IEnumerable<KeyValuePair<string, float>> blendShapeKeys)
            where DerivedMesh : Types.Mesh<BoneId>, new()
        {
            // The output arrays are sized from the source, so the vertex length check in
            // BakeVerticesInplace holds. An empty Normals or Tangents array gives an empty result
            // array that is not null, so it is still passed on and baked over zero elements.
            Vector3[] vertices = new Vector3[mesh.Vertices.Length];
            Vector3[] normals = new Vector3[mesh.Normals.Length];
            Vector4[] tangents = new Vector4[mesh.Tangents.Length];

            BakeInplace<DerivedMesh, BoneId>(mesh, blendShapeKeys, vertices, normals, tangents);

            var baked = new DerivedMesh();
            baked.Vertices = vertices;
            baked.Normals = normals;
            baked.Tangents = tangents;
            baked.Colors = mesh.Colors.ToArray();
            baked.UV = mesh.UV.ToArray();
            baked.UV2 = mesh.UV2.ToArray();
            baked.UV3 = mesh.UV3.ToArray();
            baked.UV4 = mesh.UV4.ToArray();
            baked.UV5 = mesh.UV5.ToArray();
            baked.UV6 = mesh.UV6.ToArray();
            baked.UV7 = mesh.UV7.ToArray();
            baked.UV8 = mesh.UV8.ToArray();
            baked.BoneWeights = mesh.BoneWeights.ToArray();
            // The deltas are already folded into the vertices, normals and tangents, so the result
            // carries no blend shapes.
            baked.BlendShapes = new BlendShape[] { };
            baked.Submeshes = mesh.Submeshes
                .Select(submesh => submesh.CloneDeep())
                .ToArray();
            baked.BoneNames = mesh.BoneNames.ToArray();
            baked.Bindposes = mesh.Bindposes.ToArray();
            // Bounds are copied unchanged from the source, not recomputed from the baked
            // positions.
            baked.Bounds = mesh.Bounds;
            return baked;
        }

        /// <summary>
        /// The vertices array is required and must match the mesh's vertex count. Passing null for
        /// normals or tangents skips that pass. Each pass reads only the source mesh and writes
        /// only its own array, so the passes are independent of one another.
        /// </summary>
        public static void BakeInplace<DerivedMesh, BoneId>(
            DerivedMesh mesh,
            IEnumerable<KeyValuePair<string, float>> blendShapeKeys,
            Vector3[] vertices,
            Vector3[] normals,
            Vector4[] tangents
        ) where DerivedMesh : Types.Mesh<BoneId>
        {
            BakeVerticesInplace<BoneId>(mesh, blendShapeKeys, vertices);
            if (normals != null) BakeNormalsInplace<BoneId>(mesh, blendShapeKeys, normals);
            if (tangents != null) BakeTangentsInplace<BoneId>(mesh, blendShapeKeys, tangents);
        }

        public static Vector3[] BakeVertices<BoneId>(Types.Mesh<BoneId> mesh, IEnumerable<KeyValuePair<string, float>> blendShapeKeys)
        {
            Vector3[] vertices = new Vector3[mesh.Vertices.Length];
            BakeVerticesInplace(mesh, blendShapeKeys, vertices);
            return vertices;
        }

        /// <summary>
        /// Blocks until the job finishes, so vertices is complete on return. Only frames that
        /// resolve to an existing shape and frame are collected, and each one is pinned so the job
        /// can read its deltas by pointer.
        /// </summary>
        public static unsafe void BakeVerticesInplace<BoneId>(Types.Mesh<BoneId> mesh, IEnumerable<KeyValuePair<string, float>> blendShapeKeys, Vector3[] vertices)
        {
            int numVertices = mesh.Vertices.Length;

            // The job writes numVertices elements through a raw pointer with no bounds checks, so
            // any length mismatch is rejected before anything is pinned.
            if (vertices.Length != numVertices) throw new ArgumentException("mesh.Vertices.Length != vertices.Length");

            // store kept pinned GCHandles here
            NativeList<BlendShapeFrame> blendShapeFrames = new NativeList<BlendShapeFrame>(Allocator.TempJob);
            // These are nullable so the finally block frees only the handles that were actually
            // obtained if an exception is thrown partway through setup.
            GCHandle? verticesGCHandle = null;
            GCHandle? sourceVerticesGCHandle = null;
            List<GCHandle> deltaVerticesGCHandles = new List<GCHandle>();
            // Starts as a default handle, so Complete in the finally block still has a handle to
            // call when scheduling is never reached.
            JobHandle jobHandle = new JobHandle();

            try
            {
                // pin vertices of mesh
                Vector3* vertexCache;
                // Pinning keeps the garbage collector from moving the array while the job holds
                // its address. The array stays pinned until its handle is freed in the finally
                // block.
                PinnedArrayUtil.GetPinnedArrayPointer(vertices, out GCHandle _verticesGCHandle, out vertexCache);
                verticesGCHandle = _verticesGCHandle;
                Vector3* sourceVertexCache;
                PinnedArrayUtil.GetPinnedArrayPointer(mesh.Vertices, out GCHandle _sourceVerticesGCHandle, out sourceVertexCache);
                sourceVerticesGCHandle = _sourceVerticesGCHandle;

                // setup blend shape frames

                foreach (KeyValuePair<string, float> entry in blendShapeKeys)
                {
                    string blendShapeKey = entry.Key;
                    float weight = entry.Value;

                    // A zero weight adds nothing, so that frame is neither pinned nor passed to
                    // the job.
                    if (Mathf.Approximately(weight, 0)) continue;

                    // This is fully qualified because the nested private struct BlendShapeFrame
                    // shadows the type of the same name inside this class.
                    CyveZo.Common.Types.BlendShapeFrame blendShapeFrame = FindBlendShapeFrame(mesh.BlendShapes, blendShapeKey, weight);
                    if (blendShapeFrame == null) continue;

                    // These checks run here because the job reads numVertices deltas from this
                    // pointer without bounds checks.
                    if (blendShapeFrame.DeltaVertices == null) throw new ArgumentException("blendShapeFrame.DeltaVertices == null");
                    if (blendShapeFrame.DeltaVertices.Length != numVertices) throw new ArgumentException("blendShapeFrame.DeltaVertices.Length != mesh.Vertices.Length");

                    PinnedArrayUtil.GetPinnedArrayPointer(blendShapeFrame.DeltaVertices, out GCHandle deltaVerticesGCHandle, out Vector3* deltaVertices);
                    deltaVerticesGCHandles.Add(deltaVerticesGCHandle);

                    // The job copy keeps only the pointer and the two weights. The delta array
                    // stays pinned through the handle held in deltaVerticesGCHandles.
                    var blendShapeFrameJob = new BlendShapeFrame(deltaVertices, weight, blendShapeFrame.Weight);
                    blendShapeFrames.Add(blendShapeFrameJob);
                }

                var job = new BakeVerticesJob(numVertices, sourceVertexCache, vertexCache, blendShapeFrames);
                jobHandle = job.Schedule();
            }
            finally
            {
                // wait for job completion
                jobHandle.Complete();

                // Disposal and unpinning must come after Complete. The job reads the frame list
                // and all pinned arrays until it finishes, and freeing a handle earlier would let
                // the garbage collector move an array under it.
                blendShapeFrames.Dispose();
                if (verticesGCHandle.HasValue) verticesGCHandle.Value.Free();
                if (sourceVerticesGCHandle.HasValue) sourceVerticesGCHandle.Value.Free();
                foreach (GCHandle gcHandle in deltaVerticesGCHandles) gcHandle.Free();
            }
        }

        public static Vector3[] BakeNormals<BoneId>(Types.Mesh<BoneId> mesh, IEnumerable<KeyValuePair<string, float>> blendShapeKeys)
        {
            Vector3[] normals = new Vector3[mesh.Vertices.Length];
            BakeNormalsInplace(mesh, blendShapeKeys, normals);
            return normals;
        }

        /// <summary>
        /// Applies the same weighting as the vertex job on managed arrays: copy the source normals,
        /// add each frame's DeltaNormals times weight / frame weight, then normalize. Zero weights
        /// are not skipped here and add zero. The normals array must be no longer than mesh.Normals
        /// or any selected frame's DeltaNormals, or the copy or indexing throws.
        /// </summary>
        public static void BakeNormalsInplace<BoneId>(Types.Mesh<BoneId> mesh, IEnumerable<KeyValuePair<string, float>> blendShapeKeys, Vector3[] normals)
        {
            Array.Copy(mesh.Normals, normals, normals.Length);

            foreach (KeyValuePair<string, float> entry in blendShapeKeys)
            {
                string blendShapeKey = entry.Key;
                float weight = entry.Value;

                CyveZo.Common.Types.BlendShapeFrame blendShapeFrame = FindBlendShapeFrame(mesh.BlendShapes, blendShapeKey, weight);
                if (blendShapeFrame == null) continue;

                for (int j = 0; j < normals.Length; j++)
                {
                    Vector3 n = normals[j];
                    Vector3 dn = blendShapeFrame.DeltaNormals[j];
                    // For weight 25 on a frame weighted 100, a delta of (0, 0.4, 0) adds (0, 0.1,
                    // 0).
                    normals[j] = n + dn * (weight / blendShapeFrame.Weight);
                }
            }

            // Summed deltas leave normals off unit length, so they are renormalized once after all
            // shapes are applied. A near-zero sum becomes the zero vector, because
            // Vector3.normalized returns zero for very small vectors.
            for (int j = 0; j < normals.Length; j++)
            {
                Vector3 n = normals[j];
                normals[j] = n.normalized;
            }
        }

        public static Vector4[] BakeTangents<BoneId>(Types.Mesh<BoneId> mesh, IEnumerable<KeyValuePair<string, float>> blendShapeKeys)
        {
            Vector4[] tangents = new Vector4[mesh.Vertices.Length];
            BakeTangentsInplace(mesh, blendShapeKeys, tangents);
            return tangents;
        }

        /// <summary>
        /// Follows the normal pass, but only the xyz direction is displaced and renormalized. The w
        /// component, which holds the handedness sign of a Unity tangent, is carried through from
        /// the source unchanged. The tangents array must be no longer than mesh.Tangents or any
        /// selected frame's DeltaTangents.
        /// </summary>
        public static void BakeTangentsInplace<BoneId>(Types.Mesh<BoneId> mesh, IEnumerable<KeyValuePair<string, float>> blendShapeKeys, Vector4[] tangents)
        {
            Array.Copy(mesh.Tangents, tangents, tangents.Length);

            foreach (KeyValuePair<string, float> entry in blendShapeKeys)
            {
                string blendShapeKey = entry.Key;
                float weight = entry.Value;

                CyveZo.Common.Types.BlendShapeFrame blendShapeFrame = FindBlendShapeFrame(mesh.BlendShapes, blendShapeKey, weight);
                if (blendShapeFrame == null) continue;

                for (int j = 0; j < tangents.Length; j++)
                {
                    Vector4 t = tangents[j];
                    // The cast drops w so the Vector3 delta can be added to the direction alone.
                    Vector3 tv = (Vector3)t;
                    Vector3 dt = blendShapeFrame.DeltaTangents[j];
                    Vector3 newTv = tv + dt * (weight / blendShapeFrame.Weight);

                    Vector4 newTangent = new Vector4(newTv.x, newTv.y, newTv.z, t.w);
                    tangents[j] = newTangent;
                }
            }

            for (int j = 0; j < tangents.Length; j++)
            {
                Vector4 t = tangents[j];
                Vector3 tv = (Vector3)t;
                Vector3 ntv = tv.normalized;

                Vector4 newTangent = new Vector4(ntv.x, ntv.y, ntv.z, t.w);
                tangents[j] = newTangent;
            }
        }

        /// <summary>
        /// Bakes only positions for the fringe, by forwarding to BakeFringeVerticesInplace.
        /// </summary>
        public static void BakeFringeInplace<DerivedMesh, BoneId>(MeshFringe<DerivedMesh, BoneId> meshFringe, IEnumerable<KeyValuePair<string, float>> blendShapeKeys, Vector3[] vertices)
            where DerivedMesh : Types.Mesh<BoneId>
        {
            BakeFringeVerticesInplace(meshFringe, blendShapeKeys, vertices);
        }

        /// <summary>
        /// Managed counterpart of the vertex job for a MeshFringe: copy its vertices, then add each
        /// selected frame's DeltaVertices scaled by weight / frame weight. The vertices array must
        /// be no longer than meshFringe.Vertices or any selected frame's DeltaVertices.
        /// </summary>
        public static void BakeFringeVerticesInplace<DerivedMesh, BoneId>(MeshFringe<DerivedMesh, BoneId> meshFringe, IEnumerable<KeyValuePair<string, float>> blendShapeKeys, Vector3[] vertices)
            where DerivedMesh : Types.Mesh<BoneId>
        {
            Array.Copy(meshFringe.Vertices, vertices, vertices.Length);

            foreach (KeyValuePair<string, float> entry in blendShapeKeys)
            {
                string blendShapeKey = entry.Key;
                float weight = entry.Value;

                CyveZo.Common.Types.BlendShapeFrame blendShapeFrame = FindBlendShapeFrame(meshFringe.BlendShapes, blendShapeKey, weight);
                if (blendShapeFrame == null) continue;

                for (int j = 0; j < vertices.Length; j++)
                {
                    Vector3 n = vertices[j];
                    Vector3 dn = blendShapeFrame.DeltaVertices[j];
                    vertices[j] = n + dn * (weight / blendShapeFrame.Weight);
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first shape whose CompatKey equals the key exactly, or
        /// null if none does. Later shapes that share the key are never reached.
        /// </summary>
        private static CyveZo.Common.Types.BlendShape FindBlendShape(IEnumerable<CyveZo.Common.Types.BlendShape> blendShapes, string compatKey)
        {
            foreach (CyveZo.Common.Types.BlendShape candidate in blendShapes)
            {
                if (candidate.CompatKey == compatKey) return candidate;
            }
            return null;
        }

        /// <summary>
        /// Keeps the first frame in Frames whose weight exceeds the requested weight. If none does,
        /// the final frame is used. Null is returned only when Frames is empty. For frames weighted
        /// 50 and 100, weight 30 picks 50, and weight 120 falls back to 100.
        /// </summary>
        private static CyveZo.Common.Types.BlendShapeFrame FindBlendShapeFrame(BlendShape blendShape, float weight)
        {
            CyveZo.Common.Types.BlendShapeFrame blendShapeFrame = null;
            foreach (CyveZo.Common.Types.BlendShapeFrame entry in blendShape.Frames)
            {
                if (weight < entry.Weight)
                {
                    blendShapeFrame = entry;
                    break;
                }
            }

            // The length check keeps Last from throwing on an empty Frames array.
            if (blendShapeFrame == null && 1 <= blendShape.Frames.Length) blendShapeFrame = blendShape.Frames.Last();

            return blendShapeFrame;
        }

        /// <summary>
        /// Null means either that no shape has the key or that the shape has no frames, and every
        /// caller skips the key in that case.
        /// </summary>
        private static CyveZo.Common.Types.BlendShapeFrame FindBlendShapeFrame(IEnumerable<CyveZo.Common.Types.BlendShape> blendShapes, string compatKey, float weight)
        {
            CyveZo.Common.Types.BlendShape blendShape = FindBlendShape(blendShapes, compatKey);
            if (blendShape == null) return null;

            CyveZo.Common.Types.BlendShapeFrame blendShapeFrame = FindBlendShapeFrame(blendShape, weight);
            if (blendShapeFrame == null) return null;

            return blendShapeFrame;
        }

        /// <summary>
        /// Per-frame input for the job: the pinned delta pointer plus the requested weight and the
        /// frame weight, which the job divides itself.
        /// </summary>
        private unsafe struct BlendShapeFrame
        {
            /// <summary>
            /// NoAlias tells Burst this pointer overlaps no other buffer the job touches, and
            /// NativeDisableUnsafePtrRestriction permits a raw pointer inside job data.
            /// </summary>
            [NoAlias]
            [NativeDisableUnsafePtrRestriction]
            public readonly Vector3* deltaVertices;
            public readonly float weight;
            public readonly float frameWeight;

            public BlendShapeFrame(Vector3* deltaVertices, float weight, float frameWeight)
            {
                this.deltaVertices = deltaVertices;
                this.weight = weight;
                this.frameWeight = frameWeight;
            }
        }

        /// <summary>
        /// Burst-compiled job that first overwrites the output with the source positions and then
        /// adds every collected frame in list order. The additions are independent, so the order
        /// changes the result only by floating-point rounding.
        /// </summary>
        [BurstCompile]
        private unsafe struct BakeVerticesJob : IJob
        {
            readonly int _numVertices;
            [NoAlias]
            [NativeDisableUnsafePtrRestriction]
            readonly Vector3* _sourceVertices;
            [NoAlias]
            [NativeDisableUnsafePtrRestriction]
            readonly Vector3* _vertices;
            readonly NativeList<BlendShapeFrame> _blendShapeFrames;

            public BakeVerticesJob(int numVertices, Vector3* sourceVertices, Vector3* vertices, NativeList<BlendShapeFrame> blendShapeFrames)
            {
                _numVertices = numVertices;
                _sourceVertices = sourceVertices;
                _vertices = vertices;
                _blendShapeFrames = blendShapeFrames;
            }

            public void Execute()
            {
                int i;
                
                // initialize positions
                for (i = 0; i < _numVertices; i++)
                {
                    _vertices[i] = _sourceVertices[i];
                }

                // add displacement by each blendshape
                for (i = 0; i < _blendShapeFrames.Length; i++)
                {
                    BakeBlendShape(i);
                }
            }

            private void BakeBlendShape(int blendShapeIndex)
            {
                BlendShapeFrame blendShapeFrame = _blendShapeFrames[blendShapeIndex];
                Vector3* deltaVertices = blendShapeFrame.deltaVertices;
                // Weight 30 on a frame weighted 50 gives a scale of 0.6, so a delta of (0, 2, 0)
                // moves the vertex by (0, 1.2, 0).
                float scale = blendShapeFrame.weight / blendShapeFrame.frameWeight;

                for (int i = 0; i < _numVertices; i++)
                {
                    Vector3 v = _vertices[i];
                    Vector3 dv = deltaVertices[i];
                    _vertices[i] = v + dv * scale; // v += dv * (weight / frame.Weight)
                }
            }
        }
    }
}
