/*
 * Maps each mesh vertex to a representative vertex with nearly the same position and normal. Weld
 * scans vertices in index order and checks each one against the representatives stored in a bucket
 * collection built over the mesh bounds. The first weldable representative becomes the vertex's
 * target; if none matches, the vertex becomes a representative and is added to the collection.
 * NormalRecalculationUtil's fringe job uses the resulting table to give welded vertices one
 * normal.
 */
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Unity.Collections;
using Unity.Jobs;
using CyveZo.Unsafe;
using CyveZo.Common.Format;
using CyveZo.Common.Types;
using Unity.Burst;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Common.Algorithm
{
    using Unity = UnityEngine;
    internal static class MeshWeldUtil
    {
        /// <summary>
        /// Compared with the squared distance, so no square root is taken per test.
        /// </summary>
        const float positionEpsilonSqr = 9.999999e-09f;
        /// <summary>
        /// Compared with the dot product of the two normals, which for unit normals is the cosine
        /// of the angle between them.
        /// </summary>
        const float normalEpsilonCos = 0.999847f;

        public static bool IsWeldable(ref Unity.Vector3 position1, ref Unity.Vector3 normal1, ref Unity.Vector3 position2, ref Unity.Vector3 normal2)
        {
            return ((position1 - position2).sqrMagnitude <= positionEpsilonSqr && Unity.Vector3.Dot(normal1, normal2) >= normalEpsilonCos);
        }

        public static bool IsWeldableNever(ref Unity.Vector3 position1, ref Unity.Vector3 normal1, ref Unity.Vector3 position2, ref Unity.Vector3 normal2)
        {
            return false;
        }

        internal struct Result<DerivedMesh, BoneId>
        where DerivedMesh : Mesh<BoneId>
        {
            public DerivedMesh originalMesh;
            /// <summary>
            /// Entry i is the representative of vertex i, and each representative maps to itself.
            /// </summary>
            public int[] weldingTable;
            public int[] remainingVertices;

            public BucketCollection<int> bucketCollection;
        }

        const int bucketCollectionSize = 16;

        /// <summary>
        /// 重複した位置にある頂点を求める。
        /// 個数を小さくしてからdelaunay triangulationを実行して、時間を短くすることが目的である。
        /// </summary>
        public static Result<DerivedMesh, BoneId> Weld<DerivedMesh, BoneId>(DerivedMesh mesh)
        where DerivedMesh : Mesh<BoneId>
        {
            var bounds = BoundsRecalculationUtil.RecalculateBounds(mesh);

            var vertexPosition = mesh.Vertices;
            var vertexNormal = mesh.Normals;
            var weldingTable = new int[mesh.Vertices.Length];

            var bucketCollection = new BucketCollection<int>(bounds, bucketCollectionSize);

            for (int capturedVertex = 0; capturedVertex < mesh.Vertices.Length; capturedVertex++)
            {
                var capturedVertexPosition = vertexPosition[capturedVertex];
                var capturedVertexNormal = vertexNormal[capturedVertex];

                var checkVertices = bucketCollection.GetBucketWithPositionWith8Neighbor(capturedVertexPosition);
                var found = false;

                foreach (var checkVertex in checkVertices)
                {
                    var checkVertexPosition = vertexPosition[checkVertex];
                    var checkVertexNormal = vertexNormal[checkVertex];

                    // Only representatives are ever added to the collection, so a vertex is never
                    // welded to a vertex that was itself welded.
                    if (IsWeldable(ref capturedVertexPosition, ref capturedVertexNormal, ref checkVertexPosition, ref checkVertexNormal))
                    {
                        weldingTable[capturedVertex] = checkVertex;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    weldingTable[capturedVertex] = capturedVertex;
                    bucketCollection.AddPoint(ref capturedVertexPosition, capturedVertex);
                }
            }

            // Example: if vertex 1 matches vertex 0 and vertex 2 matches neither, the table is [0,
            // 0, 2] and remainingVertices holds 0 and 2.
            return new Result<DerivedMesh, BoneId>
            {
                originalMesh = mesh,
                weldingTable = weldingTable,
                remainingVertices = weldingTable.Distinct().ToArray(),
                bucketCollection = bucketCollection
            };
        }
    }
}
