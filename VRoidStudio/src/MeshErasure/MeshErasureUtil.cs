/*
 * Removes triangles whose texture area is mostly transparent and returns the survivors as a new
 * mesh, leaving the input mesh unchanged. Erase reads each submesh texture once through
 * TextureInfo and scores every triangle with CalcTransparentRatio, which uses PointInTriangle. A
 * triangle is kept when its transparent share is at most that submesh's threshold. The vertices
 * the kept triangles use are gathered, deduplicated and sorted. EraseAttribute then compacts every
 * vertex attribute and blend shape delta to that list, and the index buffers are rewritten through
 * a reverse lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using VRoidStudio.Exporter;

namespace VRoidStudio.MeshErasure
{
    public static class MeshErasureUtil
    {
        /// <summary>
        /// One Submesh entry per submesh index; Erase reads entries 0 to subMeshCount-1, and each
        /// needs a texture to sample.
        /// </summary>
        public struct Param
        {
            public struct Submesh
            {
                /// <summary>
                /// Alpha cutoff in 0..1, turned into a byte by truncation: 0.5 gives 127.
                /// </summary>
                public float alphaThreshold;
                /// <summary>
                /// A triangle is kept when its transparent fraction is at most this value; 1 keeps
                /// every triangle.
                /// </summary>
                public float erasureRatioThreshold;
                public Texture texture;
            }

            public Submesh[] submeshes;
        }

        public static Mesh Erase(Mesh mesh, Param param)
        {
            var textureInfoForSubmeshes = param.submeshes.Select(s => new TextureInfo(s.texture)).ToArray();

            List<List<int>> opaqueIndicesForSubmeshes = new List<List<int>>();

            int[] preservedVertexIndices;
            {
                var opaqueVertexIndicesOrigin = new List<int>();
                var vertices = mesh.vertices;
                var uv = mesh.uv;
                for (int submeshIndex = 0; submeshIndex < mesh.subMeshCount; submeshIndex++)
                {
                    byte alphaThresholdByte = (byte)(255 * param.submeshes[submeshIndex].alphaThreshold);
                    float erasureRatioThreshold = param.submeshes[submeshIndex].erasureRatioThreshold;
                    TextureInfo texture = textureInfoForSubmeshes[submeshIndex];

                    int[] submeshIndices = mesh.GetIndices(submeshIndex);

                    var submeshOpaqueIndices = new List<int>();
                    // Triangles are scored in parallel. The lock keeps the shared list consistent
                    // and adds all three indices of a triangle together, so triangles stay whole
                    // although their order varies from run to run. Indices past the last multiple
                    // of three are ignored.
                    Parallel.For(0, submeshIndices.Length / 3, (i, state) =>
                    {
                        int index = i * 3;

                        int vertexIndex0 = submeshIndices[index + 0];
                        int vertexIndex1 = submeshIndices[index + 1];
                        int vertexIndex2 = submeshIndices[index + 2];

                        Vector2 uv0 = uv[vertexIndex0];
                        Vector2 uv1 = uv[vertexIndex1];
                        Vector2 uv2 = uv[vertexIndex2];

                        // UVs are scaled to pixel units, so uv (0.5, 0.25) on a 512 by 256 texture
                        // becomes (256, 64).
                        Vector2 xy0 = uv0 * texture.Size;
                        Vector2 xy1 = uv1 * texture.Size;
                        Vector2 xy2 = uv2 * texture.Size;

                        var transparentRatio =
                            CalcTransparentRatio(texture.width, texture.height, texture.pixels, xy0, xy1, xy2, alphaThresholdByte);
                        if (transparentRatio <= erasureRatioThreshold)
                        {
                            lock (submeshOpaqueIndices)
                            {
                                submeshOpaqueIndices.Add(vertexIndex0);
                                submeshOpaqueIndices.Add(vertexIndex1);
                                submeshOpaqueIndices.Add(vertexIndex2);
                            }
                        }
                    });

                    opaqueIndicesForSubmeshes.Add(submeshOpaqueIndices);
                }

                foreach (var submeshOpaqueIndices in opaqueIndicesForSubmeshes)
                {
                    foreach (var index in submeshOpaqueIndices)
                        opaqueVertexIndicesOrigin.Add(index);
                }
                // Sorting the deduplicated set keeps surviving vertices in their original order,
                // and vertices used only by erased triangles disappear; kept triangles using 5, 2,
                // 9 and 2 give preserved indices 2, 5, 9.
                opaqueVertexIndicesOrigin = opaqueVertexIndicesOrigin.Distinct().ToList();

                opaqueVertexIndicesOrigin.Sort();

                preservedVertexIndices = opaqueVertexIndicesOrigin.ToArray();
            }

            var meshFormatter = new Mesh();
            meshFormatter.name = mesh.name;

            {
                meshFormatter.bindposes = mesh.bindposes;
                // Bounds are copied from the source, not recomputed for the smaller vertex set.
                meshFormatter.bounds = mesh.bounds;
                meshFormatter.subMeshCount = mesh.subMeshCount;

                // Vertices go first because Unity checks other attribute arrays against the vertex
                // count.
                meshFormatter.vertices = EraseAttribute(mesh.vertices, preservedVertexIndices);
                meshFormatter.boneWeights = EraseAttribute(mesh.boneWeights, preservedVertexIndices);
                meshFormatter.colors = EraseAttribute(mesh.colors, preservedVertexIndices);
                meshFormatter.colors32 = EraseAttribute(mesh.colors32, preservedVertexIndices);
                meshFormatter.normals = EraseAttribute(mesh.normals, preservedVertexIndices);
                meshFormatter.tangents = EraseAttribute(mesh.tangents, preservedVertexIndices);
                meshFormatter.uv = EraseAttribute(mesh.uv, preservedVertexIndices);
                meshFormatter.uv2 = EraseAttribute(mesh.uv2, preservedVertexIndices);
                meshFormatter.uv3 = EraseAttribute(mesh.uv3, preservedVertexIndices);
                meshFormatter.uv4 = EraseAttribute(mesh.uv4, preservedVertexIndices);
                meshFormatter.uv5 = EraseAttribute(mesh.uv5, preservedVertexIndices);
                meshFormatter.uv6 = EraseAttribute(mesh.uv6, preservedVertexIndices);
                meshFormatter.uv7 = EraseAttribute(mesh.uv7, preservedVertexIndices);
                meshFormatter.uv8 = EraseAttribute(mesh.uv8, preservedVertexIndices);

                // Scratch buffers sized to the original vertex count are reused for every blend
                // shape.
                var originDeltaVertices = new Vector3[mesh.vertexCount];
                var originDeltaNormals = new Vector3[mesh.vertexCount];
                var originDeltaTangents = new Vector3[mesh.vertexCount];
                for (int blendShapeIdx = 0; blendShapeIdx < mesh.blendShapeCount; blendShapeIdx++)
                {
                    var blendShapeName = mesh.GetBlendShapeName(blendShapeIdx);
                    // Only single-frame blend shapes are handled; any other throws and no mesh is
                    // returned. The kept frame is re-added at weight 100 whatever its source
                    // weight.
                    if (mesh.GetBlendShapeFrameCount(blendShapeIdx) != 1)
                        throw new InvalidOperationException("BlendShapeFrameCount is not 1");

                    mesh.GetBlendShapeFrameVertices(blendShapeIdx, 0, originDeltaVertices, originDeltaNormals, originDeltaTangents);
                    var deltaVertices = EraseAttribute(originDeltaVertices, preservedVertexIndices);
                    var deltaNormals = EraseAttribute(originDeltaNormals, preservedVertexIndices);
                    var deltaTangents = EraseAttribute(originDeltaTangents, preservedVertexIndices);
                    meshFormatter.AddBlendShapeFrame(blendShapeName, 100, deltaVertices, deltaNormals, deltaTangents);
                }

                // Maps an original vertex index to its slot in the compacted arrays, e.g. 2→0,
                // 5→1, 9→2; entries for dropped vertices stay 0 but are never read, since kept
                // triangles use only preserved vertices.
                int[] vertexIndicesReverseLookup = new int[mesh.vertexCount];
                for (int i = 0; i < preservedVertexIndices.Length; i++)
                {
                    vertexIndicesReverseLookup[preservedVertexIndices[i]] = i;
                }
                for (int submeshIndex = 0; submeshIndex < mesh.subMeshCount; submeshIndex++)
                {
                    var opaqueIndicesForSubmesh = opaqueIndicesForSubmeshes[submeshIndex];
                    var indices = new int[opaqueIndicesForSubmesh.Count];
                    for (int i = 0; i < opaqueIndicesForSubmesh.Count; i++)
                    {
                        indices[i] = vertexIndicesReverseLookup[opaqueIndicesForSubmesh[i]];
                    }

                    meshFormatter.SetIndices(indices, MeshTopology.Triangles, submeshIndex);
                }
            }
            return meshFormatter;
        }

        private static T[] EraseAttribute<T>(T[] originalAttribute, int[] preservedIndices)
        {
            // A null attribute stays null and an empty one stays empty, so attributes absent from
            // the source stay absent; otherwise element i is the value at preservedIndices[i].
            if (originalAttribute == null)
                return null;
            if (originalAttribute.Length == 0)
                return new T[0];

            var preservedAttribute = new T[preservedIndices.Length];
            for (int i = 0; i < preservedIndices.Length; i++)
            {
                preservedAttribute[i] = originalAttribute[preservedIndices[i]];
            }
            return preservedAttribute;
        }

        private class TextureInfo
        {
            public readonly int width;
            public readonly int height;
            public readonly Color32[] pixels;

            public Vector2 Size { get => new Vector2(width, height); }

            /// <summary>
            /// Pixels are read from a clone made by VRoidStudioExportUtil.CloneTexture, which is
            /// destroyed straight after; GetPixels32 gives rows from the bottom up, matching UV v
            /// growing upward.
            /// </summary>
            public TextureInfo(Texture texture)
            {
                var cloned = VRoidStudioExportUtil.CloneTexture(texture);
                width = texture.width;
                height = texture.height;
                pixels = cloned.GetPixels32();
                UnityEngine.Object.DestroyImmediate(cloned);
            }
        }

        /// <summary>
        /// Twice the signed area of triangle p1, p2, p3; its sign tells which side of the line
        /// through p2 and p3 the point p1 lies on.
        /// </summary>
        private static float Sign(ref Vector2 p1, ref Vector2 p2, ref Vector2 p3)
        {
            return (p1.x - p3.x) * (p2.y - p3.y) - (p2.x - p3.x) * (p1.y - p3.y);
        }

        private static bool PointInTriangle(ref Vector2 pt, ref Vector2 v1, ref Vector2 v2, ref Vector2 v3)
        {
            float d1 = Sign(ref pt, ref v1, ref v2);
            float d2 = Sign(ref pt, ref v2, ref v3);
            float d3 = Sign(ref pt, ref v3, ref v1);

            bool hasNeg = (d1 < 0) || (d2 < 0) || (d3 < 0);
            bool hasPos = (d1 > 0) || (d2 > 0) || (d3 > 0);

            // Inside, or on an edge, when the three signs are not mixed; testing for mixed signs
            // makes this work for either winding.
            return !(hasNeg && hasPos);
        }

        private static float CalcTransparentRatio(int textureWidth, int textureHeight, Color32[] texturePixels, Vector2 xy0, Vector2 xy1, Vector2 xy2, byte alphaThreshold)
        {
            // Sample points are pixel centres at integer plus 0.5, so the box is widened to take
            // every centre it covers: x from 10.2 to 12.7 gives tx 9 to 12, centres 9.5 to 12.5.
            float minX = Mathf.Min(Mathf.Min(xy0.x, xy1.x), xy2.x) - 0.5f;
            float minY = Mathf.Min(Mathf.Min(xy0.y, xy1.y), xy2.y) - 0.5f;
            float maxX = Mathf.Max(Mathf.Max(xy0.x, xy1.x), xy2.x);
            float maxY = Mathf.Max(Mathf.Max(xy0.y, xy1.y), xy2.y);

            int iMinX = Mathf.FloorToInt(minX);
            int iMinY = Mathf.FloorToInt(minY);
            int iMaxX = Mathf.CeilToInt(maxX);
            int iMaxY = Mathf.CeilToInt(maxY);

            int triangleSamplePointsCount = 0;
            int opaqueSamplePointsCount = 0;
            for (int ty = iMinY; ty < iMaxY; ty++)
            {
                float y = ty + 0.5f;
                // Double modulo wraps coordinates outside the texture, so tiled UVs sample like
                // repeat mode: tx = -1 on a width of 512 reads column 511.
                int textureY = ((ty % textureHeight) + textureHeight) % textureHeight;
                for (int tx = iMinX; tx < iMaxX; tx++)
                {
                    float x = tx + 0.5f;
                    int textureX = ((tx % textureWidth) + textureWidth) % textureWidth;
                    Vector2 point = new Vector2(x, y);
                    if (PointInTriangle(ref point, ref xy0, ref xy1, ref xy2))
                    {
                        triangleSamplePointsCount++;
                        if (texturePixels[textureY * textureWidth + textureX].a >= alphaThreshold)
                            opaqueSamplePointsCount++;
                    }
                }
            }

            // A triangle covering no pixel centre counts as fully opaque, ratio 0, so it is kept
            // for any threshold of 0 or more.
            if (triangleSamplePointsCount == 0)
                return 0;

            // E.g. 8 centres inside with 6 opaque gives 1 - 6/8 = 0.25.
            return 1 - (float)opaqueSamplePointsCount / triangleSamplePointsCount;
        }
    }
}
