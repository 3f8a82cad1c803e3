/*
 * Computes a tangent for each vertex of a mesh from its positions, UVs and normals, using Unity
 * jobs that read and write pinned managed arrays through raw pointers. RecalculateTangentsInplace
 * checks every array against the vertex count. It then runs three jobs in order, completing each
 * before the next starts. The first clears the two accumulators in CalcBuffer, the second sums
 * per-triangle UV-direction vectors over the indices of all submeshes, and the third
 * orthonormalizes against the normal and picks the handedness sign. RecalculateTangents allocates
 * a new buffer and output array; callers that hold a CalcBuffer sized to the vertex count can
 * reuse it across calls.
 */
using System;
using CyveZo.Common.Types;
using Unity.Jobs;
using Unity.Collections;
using Unity.Burst;
using UnityEngine;
using Unity.Collections.LowLevel.Unsafe;

namespace CyveZo.Common.Algorithm
{
    public static class TangentRecalculationUtil
    {
        /// <summary>
        /// Allocates the scratch buffer and the output array at the mesh's vertex count, so the
        /// length checks in the in-place method pass.
        /// </summary>
        public static Vector4[] RecalculateTangents<BoneId>(Mesh<BoneId> mesh)
        {
            var calcBuffer = new CalcBuffer(mesh.Vertices.Length);
            var tangents = new Vector4[mesh.Vertices.Length];
            RecalculateTangentsInplace(mesh, tangents, calcBuffer);
            return tangents;
        }

        /*
         * Recalculates tangents into `tangents` array.
         */
        public static unsafe void RecalculateTangentsInplace<BoneId>(Mesh<BoneId> mesh, Vector4[] tangents, CalcBuffer calcBuffer)
        {
            if (mesh == null)    { throw new ArgumentNullException("mesh"); }
            if (tangents == null) { throw new ArgumentNullException("tangents"); }
            if (calcBuffer == null) { throw new ArgumentNullException("calcBuffer"); }

            var vertices = mesh.Vertices;
            var normals = mesh.Normals;
            var texcoords = mesh.UV;
            var tan1 = calcBuffer.tan1;
            var tan2 = calcBuffer.tan2;

            if (vertices == null) { throw new ArgumentException("mesh.Vertices == null"); }
            if (normals == null) { throw new ArgumentException("mesh.Normals == null"); }
            if (texcoords == null) { throw new ArgumentException("mesh.UV == null"); }
            if (tan1 == null) { throw new ArgumentException("calcBuffer.tan1 == null"); }
            if (tan2 == null) { throw new ArgumentException("calcBuffer.tan2 == null"); }

            // The jobs index these arrays through unchecked pointers, so every array must hold
            // exactly vertexCount elements.
            int vertexCount = vertices.Length;
            if (normals.Length != vertexCount) { throw new ArgumentException("mesh.Normals.Length != mesh.Vertices.Length"); }
            if (texcoords.Length != vertexCount) { throw new ArgumentException("mesh.UV.Length != mesh.Vertices.Length"); }
            if (tangents.Length != vertexCount) { throw new ArgumentException("tangents.Length != mesh.Vertices.Length"); }
            if (tan1.Length != vertexCount) { throw new ArgumentException("calcBuffer.tan1.Length != mesh.Vertices.Length"); }
            if (tan2.Length != vertexCount) { throw new ArgumentException("calcBuffer.tan2.Length != mesh.Vertices.Length"); }

            // Step1 reads indices three at a time, so each submesh must be a whole number of
            // triangles; for example, submeshes of 6 and 3 indices give a total of 9.
            int totalIndicesCount = 0;
            foreach (var submesh in mesh.Submeshes)
            {
                if(submesh.Indices.Length % 3 != 0) { throw new ArgumentException("submesh.Indices.Length % 3 != 0"); }
                totalIndicesCount += submesh.Indices.Length;
            }

            // Pointers stay valid only inside the fixed block, so the job is completed before the
            // block ends. Clearing is needed because a reused CalcBuffer still holds sums from its
            // previous call.
            fixed (Vector3* tan1ptr = tan1)
            fixed (Vector3* tan2ptr = tan2)
            {
                var clearJob = new ClearJob(vertexCount, tan1ptr, tan2ptr);
                JobHandle jobHandle = default;
                jobHandle = clearJob.Schedule(jobHandle);
                jobHandle.Complete();
            }

            fixed (Vector3* verticesptr = vertices)
            fixed (Vector2* texcoordsptr = texcoords)
            fixed (Vector3* tan1ptr = tan1)
            fixed (Vector3* tan2ptr = tan2)
            {
                // All submesh indices are concatenated into one TempJob array. The finally block
                // completes the job before disposing the array so the job never reads freed
                // memory; if a copy throws first, the default handle's Complete does nothing.
                NativeArray<int> allIndices = new NativeArray<int>(totalIndicesCount, Allocator.TempJob);
                var jobHandle = default(JobHandle);
                try
                {
                    int indexPos = 0;
                    foreach (var submesh in mesh.Submeshes)
                    {
                        NativeArray<int>.Copy(submesh.Indices, 0, allIndices, indexPos, submesh.Indices.Length);
                        indexPos += submesh.Indices.Length;
                    }

                    var step1 = new RecalculateTangentsStep1Job(vertexCount, verticesptr, texcoordsptr, allIndices, tan1ptr, tan2ptr);
                    jobHandle = step1.Schedule(jobHandle);
                }
                finally
                {
                    jobHandle.Complete();
                    allIndices.Dispose();
                }
            }
            
            // Step2 consumes the tan1 and tan2 sums produced by Step1, so it must run after Step1
            // has completed.
            fixed (Vector3* normalsptr = normals)
            fixed (Vector3* tan1ptr = tan1)
            fixed (Vector3* tan2ptr = tan2)
            fixed(Vector4* tangentsptr = tangents)
            {
                var step2 = new RecalculateTangentsStep2Job(vertexCount, normalsptr, tan1ptr, tan2ptr, tangentsptr);
                JobHandle jobHandle = default;
                jobHandle = step2.Schedule(jobHandle);
                jobHandle.Complete();
            }
        }
        
        /// <summary>
        /// Scratch space owned by the caller; its contents are cleared and overwritten on every
        /// call, so one buffer must not be shared by calls that run at the same time.
        /// </summary>
        public sealed class CalcBuffer
        {
            public readonly Vector3[] tan1;
            public readonly Vector3[] tan2;

            public CalcBuffer(int vertexCount){
                this.tan1 = new Vector3[vertexCount];
                this.tan2 = new Vector3[vertexCount];
            }
        }

        /// <summary>
        /// Zeroes both accumulators because Step1 only adds to them.
        /// </summary>
        [BurstCompile]
        unsafe struct ClearJob : IJob
        {
            readonly int numVertices;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector3* tan1;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector3* tan2;

            public ClearJob(int numVertices, UnityEngine.Vector3* tan1, UnityEngine.Vector3* tan2)
            {
                this.numVertices = numVertices;
                this.tan1 = tan1;
                this.tan2 = tan2;
            }

            public void Execute()
            {
                for (int i = 0; i < numVertices; i++) tan1[i] = UnityEngine.Vector3.zero;
                for (int i = 0; i < numVertices; i++) tan2[i] = UnityEngine.Vector3.zero;
            }
        }

        [BurstCompile]
        unsafe struct RecalculateTangentsStep1Job : IJob
        {
            readonly int numVertices;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector3* vertices;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector2* texcoords;
            [ReadOnly][NoAlias] readonly NativeArray<int> indices;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector3* tan1;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector3* tan2;
            
            public RecalculateTangentsStep1Job(int numVertices, UnityEngine.Vector3* vertices, UnityEngine.Vector2* texcoords, NativeArray<int> indices, UnityEngine.Vector3* tan1, UnityEngine.Vector3* tan2)
            {
                this.numVertices = numVertices;
                this.vertices = vertices;
                this.texcoords = texcoords;
                this.indices = indices;
                this.tan1 = tan1;
                this.tan2 = tan2;
            }

            public void Execute()
            {
                // With no vertices the clamp range would be [0, -1], so the job returns early.
                if (numVertices <= 0) return;

                var numVerticesM1 = numVertices - 1; // clip ids to [0, this]

                for (int i = 0; i < indices.Length;)
                {
                    // Out-of-range indices are clamped rather than rejected: with 4 vertices,
                    // index 7 becomes 3 and index -1 becomes 0.
                    var idx1 = UnityEngine.Mathf.Clamp(indices[i + 0], 0, numVerticesM1);
                    var idx2 = UnityEngine.Mathf.Clamp(indices[i + 1], 0, numVerticesM1);
                    var idx3 = UnityEngine.Mathf.Clamp(indices[i + 2], 0, numVerticesM1);

                    var v1 = vertices[idx1];
                    var v2 = vertices[idx2];
                    var v3 = vertices[idx3];

                    var w1 = texcoords[idx1];
                    var w2 = texcoords[idx2];
                    var w3 = texcoords[idx3];

                    // Edges from v1 to v2 and from v1 to v3, in position space here and in UV
                    // space below.
                    var x1 = v2.x - v1.x;
                    var x2 = v3.x - v1.x;
                    var y1 = v2.y - v1.y;
                    var y2 = v3.y - v1.y;
                    var z1 = v2.z - v1.z;
                    var z2 = v3.z - v1.z;

                    var s1 = w2.x - w1.x;
                    var s2 = w3.x - w1.x;
                    var t1 = w2.y - w1.y;
                    var t2 = w3.y - w1.y;

                    // When a triangle's UVs are collinear, this determinant is zero. Such a
                    // triangle has no defined UV directions, so it adds nothing to the sums.
                    var det = s1 * t2 - s2 * t1;
                    if (det == 0.0f) { i += 3; continue; }
                    // Example: UV edges (1,0) and (0,1) give det = 1*1 - 0*0 = 1.
                    var rInverse = 1.0f / det;

                    // Solves edge = s*T + t*B for the U direction T (sdir) and the V direction B
                    // (tdir). With the example UVs above, sdir equals the first position edge and
                    // tdir equals the second.
                    var sdir = new UnityEngine.Vector3(
                        (t2 * x1 - t1 * x2) * rInverse,
                        (t2 * y1 - t1 * y2) * rInverse,
                        (t2 * z1 - t1 * z2) * rInverse);
                    var tdir = new UnityEngine.Vector3(
                        (s1 * x2 - s2 * x1) * rInverse,
                        (s1 * y2 - s2 * y1) * rInverse,
                        (s1 * z2 - s2 * z1) * rInverse);
                    // Sums over every triangle that uses the vertex; the sums are unnormalized
                    // until Step2.
                    tan1[idx1] += sdir;
                    tan1[idx2] += sdir;
                    tan1[idx3] += sdir;
                    tan2[idx1] += tdir;
                    tan2[idx2] += tdir;
                    tan2[idx3] += tdir;

                    i += 3;
                }
            }
        }


        [BurstCompile]
        unsafe struct RecalculateTangentsStep2Job : IJob
        {
            readonly int numVertices;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector3* normals;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector3* tan1;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector3* tan2;
            [NativeDisableUnsafePtrRestriction][NoAlias] readonly UnityEngine.Vector4* tangents;
            
            public RecalculateTangentsStep2Job(int numVertices, UnityEngine.Vector3* normals, UnityEngine.Vector3* tan1, UnityEngine.Vector3* tan2, UnityEngine.Vector4* tangents)
            {
                this.numVertices = numVertices;
                this.normals = normals;
                this.tan1 = tan1;
                this.tan2 = tan2;
                this.tangents = tangents;
            }
            
            public void Execute()
            {
                for (int i = 0; i < numVertices; i++)
                {
                    // n and t are local copies, so OrthoNormalize does not modify the mesh's
                    // normals or the accumulated sums.
                    var n = normals[i];
                    var t = tan1[i];

                    // Gram-Schmidt orthogonalize
                    UnityEngine.Vector3.OrthoNormalize(ref n, ref t);

                    // w is -1 when cross(n, t) points away from the accumulated V direction,
                    // marking mirrored UVs; otherwise it is +1.
                    var newTangent = new UnityEngine.Vector4(
                        t.x,
                        t.y,
                        t.z,
                        (UnityEngine.Vector3.Dot(UnityEngine.Vector3.Cross(n, t), tan2[i]) < 0.0f) ? -1.0f : 1.0f);

                    tangents[i] = newTangent;
                }
            }
        }
    }
}
