/*
 * Computes per-vertex normals by adding each triangle's unnormalized cross product to its three
 * corners and then normalizing. The managed path walks every submesh and can blend the result
 * toward the mesh's existing normals with a per-vertex mask. The fringe path pins the arrays and
 * copies all submesh indices into one NativeArray. It then runs a Burst job that also counts
 * fringe triangles and routes every vertex through a welding table, such as the one
 * MeshWeldUtil.Weld builds, so welded vertices end with one normal. It waits for the job before
 * returning.
 */
using UnityEngine;
using CyveZo.Common.Types;
using Unity.Collections;
using Unity.Burst;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Jobs;

namespace CyveZo.Common.Algorithm
{
    using Unity = UnityEngine;
    public static class NormalRecalculationUtil
    {
        /// <summary>
        /// Recalculates normals from the mesh.
        /// You may want to use <seealso cref="RecalculateNormalsInplace{BoneId}"/> for efficiency.
        /// </summary>
        public static Vector3[] RecalculateNormals<BoneId>(Mesh<BoneId> mesh, float[] masks = null)
        {
            // A new array starts zeroed, so the shared routine is told to skip clearing.
            var newNormals = new Vector3[mesh.Vertices.Length];
            RecalculateNormalsInplaceAux(mesh, newNormals, masks, false);
            return newNormals;
        }

        /// <summary>
        /// Just like <seealso cref="RecalculateNormals{BoneId}"/>, but this function uses pre-allocated array.
        /// You can re-use the array to reduce malloc.
        /// </summary>
        public static void RecalculateNormalsInplace<BoneId>(Mesh<BoneId> mesh, Vector3[] newNormals, float[] masks = null)
        {
            // The caller's array may hold earlier results, so it is zeroed first; it is expected
            // to have one entry per vertex, because indices address it directly and the later
            // loops run over its length.
            RecalculateNormalsInplaceAux(mesh, newNormals, masks, true);
        }

        private static void RecalculateNormalsInplaceAux<BoneId>(Mesh<BoneId> mesh, Vector3[] newNormals, float[] masks, bool needsClearing)
        {
            var vertices = mesh.Vertices;

            if (needsClearing)
            {
                for (int i = 0; i < newNormals.Length; i++)
                {
                    newNormals[i] = Unity.Vector3.zero;
                }
            }

            foreach (var submesh in mesh.Submeshes)
            {
                var indices = submesh.Indices;

                // Reads indices in threes, so each submesh's index count is expected to be a
                // multiple of three.
                for (int i = 0; i < indices.Length; i += 3)
                {
                    var index0 = indices[i + 0];
                    var index1 = indices[i + 1];
                    var index2 = indices[i + 2];
                    var vertexPosition0 = vertices[index0];
                    var vertexPosition1 = vertices[index1];
                    var vertexPosition2 = vertices[index2];

                    // The cross product's length is twice the triangle area and its direction
                    // follows the winding, so summing these weighs big triangles more; corners
                    // (0,0,0), (1,0,0), (0,1,0) give (0,0,1).
                    var faceNormal = Vector3.Cross(vertexPosition1 - vertexPosition0, vertexPosition2 - vertexPosition0);

                    newNormals[index0] += faceNormal;
                    newNormals[index1] += faceNormal;
                    newNormals[index2] += faceNormal;
                }
            }

            for (int i = 0; i < newNormals.Length; i++)
            {
                // Normalizing after all sums averages the face directions; a vertex that no
                // triangle uses, or whose sums cancel, stays zero.
                newNormals[i] = NormalizePrecise(ref newNormals[i]);
            }

            // The blend is linear and then renormalized: mask 0 keeps mesh.Normals and mask 1
            // takes the new normal. Masks and mesh.Normals both need one entry per vertex.
            if (masks != null)
            {
                var originalNormal = mesh.Normals;

                for (int i = 0; i < newNormals.Length; i++)
                {
                    var normal = originalNormal[i];
                    var newNormal = newNormals[i];
                    var mask = masks[i];
                    // Example: original (1,0,0), new (0,1,0) and mask 0.5 give (0.5,0.5,0), which
                    // normalizes to about (0.707,0.707,0); opposite normals at mask 0.5 cancel to
                    // zero.
                    var lerped = normal * (1f - mask) + newNormal * mask;
                    newNormals[i] = NormalizePrecise(ref lerped);
                }
            }
        }

        /// <summary>
        /// Works on raw pointers to arrays pinned by RecalculateNormalsWithFringeInplaceAux, which
        /// are valid only while that method's fixed block is open; that is why the job is completed
        /// inside it.
        /// </summary>
        [BurstCompile]
        private struct RecalculateNormalsWithFringeJob : IJob
        {
            private readonly bool needsClearing;

            private readonly int numOriginalVertices;

            [NativeDisableUnsafePtrRestriction]
            [NoAlias]
            private readonly unsafe Vector3* originalVertices;

            [NativeDisableUnsafePtrRestriction]
            [NoAlias]
            private readonly unsafe Vector3* newNormals;

            [ReadOnly]
            [NoAlias]
            private readonly NativeArray<int> originalIndices;

            /// <summary>
            /// Maps each original vertex to its representative; both the position reads and the
            /// normal sums use the representative's slot.
            /// </summary>
            [NativeDisableUnsafePtrRestriction]
            [NoAlias]
            private readonly unsafe int* weldingTable;

            private readonly int numFringeVertices;

            [NativeDisableUnsafePtrRestriction]
            [NoAlias]
            private readonly unsafe Vector3* fringeVertices;

            private readonly int numFringeIndices;

            /// <summary>
            /// A flat list of triangle corners, three per triangle; each entry refers either to
            /// fringeVertices when isFringe is set or to an original vertex index.
            /// </summary>
            [NativeDisableUnsafePtrRestriction]
            [NoAlias]
            private readonly unsafe MeshFringeVertexIndex* fringeIndices;

            public unsafe RecalculateNormalsWithFringeJob(
                bool needsClearing,
                int numOriginalVertices,
                Vector3* originalVertices,
                Vector3* newNormals,
                NativeArray<int> originalIndices,
                int* weldingTable,
                int numFringeVertices,
                Vector3* fringeVertices,
                int numFringeIndices,
                MeshFringeVertexIndex* fringeIndices
            )
            {
                this.needsClearing = needsClearing;
                this.numOriginalVertices = numOriginalVertices;
                this.originalVertices = originalVertices;
                this.newNormals = newNormals;
                this.originalIndices = originalIndices;
                this.weldingTable = weldingTable;
                this.numFringeVertices = numFringeVertices;
                this.fringeVertices = fringeVertices;
                this.numFringeIndices = numFringeIndices;
                this.fringeIndices = fringeIndices;
            }

            public unsafe void Execute()
            {
                int i;
                // Sums go only into slots named by the welding table, and every other slot is
                // overwritten by the final copy loop.
                if (needsClearing)
                {
                    for (i = 0; i < numOriginalVertices; i++)
                    {
                        newNormals[i] = Unity.Vector3.zero;
                    }
                }

                for (i = 0; i < originalIndices.Length;)
                {
                    var index0 = weldingTable[originalIndices[i++]]; // assign the same normal to welded vertices

                    var index1 = weldingTable[originalIndices[i++]];
                    var index2 = weldingTable[originalIndices[i++]];
                    // Positions also come from the representative, so a triangle that touches a
                    // welded duplicate behaves as if it used the representative.
                    var vertexPosition0 = originalVertices[index0];
                    var vertexPosition1 = originalVertices[index1];
                    var vertexPosition2 = originalVertices[index2];
                    var faceNormal = Vector3.Cross(vertexPosition1 - vertexPosition0, vertexPosition2 - vertexPosition0);

                    // Example: if vertex 7 welds to 3, every triangle that uses 7 adds its face
                    // normal into slot 3 instead.
                    newNormals[index0] += faceNormal;
                    newNormals[index1] += faceNormal;
                    newNormals[index2] += faceNormal;
                }

                // indices of fringe triangles are already flattened for simplicity
                for (i = 0; i < numFringeIndices;)
                {
                    // Fringe corners only supply positions, and only corners that are original
                    // vertices receive the face normal, so original vertices also collect
                    // triangles that lie outside the mesh's own index buffers.
                    var fringeVertexIndex0 = fringeIndices[i++];
                    var fringeVertexIndex1 = fringeIndices[i++];
                    var fringeVertexIndex2 = fringeIndices[i++];

                    // Non-fringe indices go through the welding table just as in the main loop, so
                    // their sums land in the same representative slots.
                    var vertexPosition0 = fringeVertexIndex0.isFringe ? fringeVertices[fringeVertexIndex0.index] : originalVertices[weldingTable[fringeVertexIndex0.index]];
                    var vertexPosition1 = fringeVertexIndex1.isFringe ? fringeVertices[fringeVertexIndex1.index] : originalVertices[weldingTable[fringeVertexIndex1.index]];
                    var vertexPosition2 = fringeVertexIndex2.isFringe ? fringeVertices[fringeVertexIndex2.index] : originalVertices[weldingTable[fringeVertexIndex2.index]];
                    var faceNormal = Vector3.Cross(vertexPosition1 - vertexPosition0, vertexPosition2 - vertexPosition0);

                    if (!fringeVertexIndex0.isFringe) newNormals[weldingTable[fringeVertexIndex0.index]] += faceNormal;
                    if (!fringeVertexIndex1.isFringe) newNormals[weldingTable[fringeVertexIndex1.index]] += faceNormal;
                    if (!fringeVertexIndex2.isFringe) newNormals[weldingTable[fringeVertexIndex2.index]] += faceNormal;
                }

                for (i = 0; i < numOriginalVertices; i++)
                {
                    // Slots of welded vertices are normalized too, but the next loop replaces
                    // their values.
                    newNormals[i] = NormalizePrecise(ref newNormals[i]);
                }

                for (i = 0; i < numOriginalVertices; i++)
                {
                    // Copies each representative's normal to the vertices welded to it; the loop
                    // order doesn't change the result because a representative maps to itself, so
                    // its slot only ever receives its own value.
                    newNormals[i] = newNormals[weldingTable[i]];
                }
            }
        }

        /// <summary>
        /// Always zeroes newNormals first. weldingTable needs an entry for each original vertex,
        /// and newNormals needs at least that many slots.
        /// </summary>
        internal static void RecalculateNormalsWithFringeInplace<DerivedMesh, BoneId>(
            DerivedMesh originalMesh, int[] weldingTable, MeshFringe<DerivedMesh, BoneId> meshFringe, Vector3[] newNormals)
        where DerivedMesh : Mesh<BoneId>
        {
            RecalculateNormalsWithFringeInplaceAux(originalMesh, weldingTable, meshFringe, newNormals, true);
        }

        private static unsafe void RecalculateNormalsWithFringeInplaceAux<DerivedMesh, BoneId>(
            DerivedMesh originalMesh, int[] weldingTable, MeshFringe<DerivedMesh, BoneId> meshFringe, Vector3[] newNormals, bool needsClearing)
        where DerivedMesh : Mesh<BoneId>
        {
            var numOriginalVertices = originalMesh.Vertices.Length;
            var numSubmeshIndices = 0;

            foreach (var submesh in originalMesh.Submeshes)
            {
                // Checked before anything is pinned or allocated, because the job consumes indices
                // three at a time.
                if ((submesh.Indices.Length % 3) != 0) throw new System.ArgumentException("submesh.Indices.Length % 3 != 0");
                numSubmeshIndices += submesh.Indices.Length;
            }

            var numFringeVertices = meshFringe.Vertices.Length;
            var numFringeIndices = meshFringe.Indices.Length;

            unsafe
            {
                // Pinning keeps the managed arrays at fixed addresses, so the raw pointers handed
                // to the job stay valid until the fixed block ends.
                fixed (Vector3* pOriginalVertices = originalMesh.Vertices)
                fixed (Vector3* pNewNormals = newNormals)
                fixed (Vector3* pFringeVertices = meshFringe.Vertices)
                fixed (MeshFringeVertexIndex* pFringeIndices = meshFringe.Indices)
                fixed (int* pAdjustedVertexIndexLut = weldingTable)
                {

                    // Uninitialized memory is enough here because the copy loop fills all
                    // numSubmeshIndices entries: the cursor advances by each submesh's length, the
                    // same lengths that sized the array.
                    var originalIndices = new NativeArray<int>(numSubmeshIndices, Allocator.TempJob, NativeArrayOptions.UninitializedMemory);
                    JobHandle job = default;

                    try
                    {
                        {
                            var cursor = 0;

                            foreach (var submesh in originalMesh.Submeshes)
                            {
                                // Submesh index buffers are concatenated in submesh order;
                                // submeshes with 6 and 3 indices fill ranges 0-5 and 6-8.
                                NativeArray<int>.Copy(submesh.Indices, 0, originalIndices, cursor, submesh.Indices.Length);
                                cursor += submesh.Indices.Length;
                            }
                        }

                        // Scheduled here and completed in the finally block, so the method returns
                        // only after newNormals is filled.
                        job = new RecalculateNormalsWithFringeJob(
                            needsClearing,
                            numOriginalVertices: numOriginalVertices,
                            originalVertices: pOriginalVertices,
                            newNormals: pNewNormals,
                            originalIndices: originalIndices,
                            weldingTable: pAdjustedVertexIndexLut,
                            numFringeVertices: numFringeVertices,
                            fringeVertices: pFringeVertices,
                            numFringeIndices: numFringeIndices,
                            fringeIndices: pFringeIndices
                        ).Schedule();
                    }
                    finally
                    {
                        // wait for the job before disposing NativeArray
                        job.Complete();
                        // Runs after completion whether the copy and scheduling finished or threw.
                        originalIndices.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Normalizes in float with an explicit length; a zero-length vector, whose n falls below
        /// float.Epsilon, returns zero instead of dividing by zero and producing NaN.
        /// </summary>
        private static Vector3 NormalizePrecise(ref Vector3 v)
        {
            float n;
            n = Mathf.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);

            if (n < float.Epsilon) return Vector3.zero;
            return new Vector3(v.x / n, v.y / n, v.z / n);
        }
    }
}
