/*
 * Reads every blend shape of a Unity mesh into BlendShape objects, one per shape index in mesh
 * order, each holding its frames. ConvertBlendShapes pairs each shape's own name (the physical
 * key) with the compat key found in the supplied map. ConvertBlendShapeFrames then copies each
 * frame's weight and per-vertex deltas. When dropNormals is set, normal and tangent deltas are
 * replaced by zeros while position deltas are kept.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Common.Types
{
    public static class MeshBlendShapeConversionUtil
    {
        public static BlendShape[] ConvertBlendShapes(Mesh mesh, Dictionary<string, string> physicalToCompatKey, 
            bool dropNormals)
        {
            List<BlendShape> blendShapes = new List<BlendShape>();
            for (int blendShapeIndex = 0; blendShapeIndex < mesh.blendShapeCount; ++blendShapeIndex)
            {
                string physicalKey = mesh.GetBlendShapeName(blendShapeIndex);
                // A missing name is only logged here. The dictionary indexer below then throws
                // KeyNotFoundException, so a single unmapped shape stops the whole conversion.
                if (!physicalToCompatKey.ContainsKey(physicalKey))
                {
                    Debug.LogErrorFormat("No physical key `{0}'", physicalKey);
                }
                string compatKey = physicalToCompatKey[physicalKey];
                
                // 各頂点の移動はこのシェイプキーのフレームごとに定義されているので，
                // mesh.GetBlendShapeFrameVertices(int shapeIndex, int frameIndex, Vector3[] deltaVertices, 
                // Vector3[] deltaNormals, Vector3[] deltaTangents) を使って取り出す．

                BlendShapeFrame[] blendShapeFrames = ConvertBlendShapeFrames(mesh, blendShapeIndex, dropNormals);

                BlendShape blendShape = new BlendShape
                {
                    CompatKey = compatKey,
                    PhysicalKey = physicalKey,
                    Frames = blendShapeFrames
                };
                blendShapes.Add(blendShape);
            }

            return blendShapes.ToArray();
        }

        /// <summary>
        /// Returns an empty array when the shape has no frames; otherwise it returns one entry per
        /// frame, in frame index order.
        /// </summary>
        private static BlendShapeFrame[] ConvertBlendShapeFrames(Mesh mesh, int shapeIndex, bool dropNormals)
        {
            int frameCount = mesh.GetBlendShapeFrameCount(shapeIndex);
            List<BlendShapeFrame> blendShapeFrames = new List<BlendShapeFrame>();

            for (int frameIndex = 0; frameIndex < frameCount; ++frameIndex)
            {
                float weight = mesh.GetBlendShapeFrameWeight(shapeIndex, frameIndex);

                // Fresh arrays are made for each frame, sized to the vertex count as
                // GetBlendShapeFrameVertices expects, so no two frames share a buffer.
                Vector3[] deltaVertices = new Vector3[mesh.vertexCount];
                Vector3[] deltaNormals = new Vector3[mesh.vertexCount];
                Vector3[] deltaTangents = new Vector3[mesh.vertexCount];
                mesh.GetBlendShapeFrameVertices(shapeIndex, frameIndex, deltaVertices, deltaNormals, deltaTangents);
                // The arrays keep their full vertex-count length even when zeroed, so consumers
                // can still index normals and tangents by vertex.
                if (dropNormals)
                {
                    // 法線・接線は base モデルとの差分が得られるだけなので，
                    // VRM 等に置いて不要であることを知っているならここで除くことで保存容量が削減できる．
                    for (int i = 0; i < mesh.vertexCount; ++i)
                    {
                        deltaNormals[i] = Vector3.zero;
                        deltaTangents[i] = Vector3.zero;
                    }
                }
                
                BlendShapeFrame frame = new BlendShapeFrame
                {
                    Weight = weight,
                    DeltaVertices = deltaVertices,
                    DeltaNormals = deltaNormals,
                    DeltaTangents = deltaTangents
                };
                blendShapeFrames.Add(frame);
            }

            return blendShapeFrames.ToArray();
        }
    }
}
