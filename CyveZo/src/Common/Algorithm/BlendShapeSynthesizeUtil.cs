/*
 * Builds blend shapes whose deltas are weighted sums of frames taken from a mesh's existing blend
 * shapes. A Result is built once per key list and holds one single-frame shape per synthesized
 * key, with delta arrays sized to the vertex count. IsSameShape tells a caller whether that Result
 * still fits a mesh and key list. SynthesizeInplace then rewrites its arrays from the mesh's
 * source shapes. The Result's arrays are reused and overwritten on every synthesis, so a Result
 * should be reused only after IsSameShape returns true.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.Common.Algorithm
{
    public static class BlendShapeSynthesizeUtil
    {
        /// <summary>
        /// Owns the output arrays. Shape i always belongs to synthesized key i, and
        /// SynthesizeInplace relies on that index pairing.
        /// </summary>
        public sealed class Result
        {
            public int VertexCount { get; }
            public BlendShape[] BlendShapes { get; }
            public bool IsEmpty => (BlendShapes.Length == 0);

            public Result(int vertexCount, ResolvedBlendShapeSynthesis resolvedBlendShapeSynthesis)
            {
                VertexCount = vertexCount;
                // Keys are copied in list order. An empty key list gives an empty array, and
                // IsEmpty is then true.
                BlendShapes = new BlendShape[resolvedBlendShapeSynthesis.SynthesizedKeys.Count];
                for (var i = 0; i < resolvedBlendShapeSynthesis.SynthesizedKeys.Count; i++)
                {
                    var synthesizedKey = resolvedBlendShapeSynthesis.SynthesizedKeys[i];
                    BlendShapes[i] = new BlendShape
                    {
                        CompatKey = synthesizedKey.CompatKey,
                        PhysicalKey = synthesizedKey.PhysicalKey,
                        Frames = new[]
                        {
                            new BlendShapeFrame
                            {
                                // Each synthesized shape has exactly one frame, at full weight
                                // 100, so its deltas are applied in full at that weight.
                                Weight = 100,
                                DeltaVertices = new Vector3[vertexCount],
                                DeltaNormals = new Vector3[vertexCount],
                                DeltaTangents = new Vector3[vertexCount],
                            }
                        },
                    };
                }
            }

            /// <summary>
            /// Only the vertex count and each key pair, compared position by position, are checked.
            /// Base sources and their weights are not compared. A change in weights alone still
            /// counts as the same shape, and SynthesizeInplace recomputes the deltas.
            /// </summary>
            public bool IsSameShape(UnresolvedMesh mesh, ResolvedBlendShapeSynthesis resolvedBlendShapeSynthesis)
            {
                if (mesh.Vertices.Length != VertexCount)
                {
                    return false;
                }

                if (BlendShapes.Length != resolvedBlendShapeSynthesis.SynthesizedKeys.Count)
                {
                    return false;
                }

                for (var i = 0; i < BlendShapes.Length; i++)
                {
                    var blendShape = BlendShapes[i];
                    var synthesizedKey = resolvedBlendShapeSynthesis.SynthesizedKeys[i];

                    if (blendShape.CompatKey != synthesizedKey.CompatKey
                        || blendShape.PhysicalKey != synthesizedKey.PhysicalKey)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Precondition: result was built from, or matched by IsSameShape against, this same key
        /// list. Shape i is indexed directly by key i.
        /// </summary>
        public static void SynthesizeInplace(Result result, UnresolvedMesh mesh, ResolvedBlendShapeSynthesis resolvedBlendShapeSynthesis)
        {
            for (var synthesizedKeyIndex = 0; synthesizedKeyIndex < resolvedBlendShapeSynthesis.SynthesizedKeys.Count; synthesizedKeyIndex++)
            {
                var synthesizedKey = resolvedBlendShapeSynthesis.SynthesizedKeys[synthesizedKeyIndex];
                SynthesizeInplaceOne(result.BlendShapes[synthesizedKeyIndex], mesh, synthesizedKey);
            }
        }

        private static void SynthesizeInplaceOne(BlendShape resultBlendShape, UnresolvedMesh mesh, ResolvedBlendShapeSynthesizedKey synthesizedKey)
        {
            // The loop bound comes from the mesh, not from the Result. The mesh's vertex count
            // must therefore not exceed the Result's arrays, and each base frame's arrays must be
            // at least this long.
            var vertexCount = mesh.Vertices.Length;

            var frame = resultBlendShape.Frames.First();
            var deltaVertices = frame.DeltaVertices;
            var deltaNormals = frame.DeltaNormals;
            var deltaTangents = frame.DeltaTangents;
            // The arrays are reused across calls, so they are cleared first. Without this, each
            // synthesis would add onto the previous one.
            for (var i = 0; i < vertexCount; i++)
            {
                deltaVertices[i] = Vector3.zero;
            }
            for (var i = 0; i < vertexCount; i++)
            {
                deltaNormals[i] = Vector3.zero;
            }
            for (var i = 0; i < vertexCount; i++)
            {
                deltaTangents[i] = Vector3.zero;
            }

            foreach (var baseSource in synthesizedKey.BaseSources)
            {
                // A missing compat key or a shape with no frames yields null, and that source is
                // silently skipped.
                var baseFrame = FindBlendShapeFrame(mesh.BlendShapes, baseSource.BaseCompatKey, baseSource.Weight);
                if (baseFrame == null)
                {
                    continue;
                }

                var baseDeltaVertices = baseFrame.DeltaVertices;
                var baseDeltaNormals = baseFrame.DeltaNormals;
                var baseDeltaTangents = baseFrame.DeltaTangents;
                // The requested weight is taken relative to the chosen frame's weight. A source
                // weight of 50 on a frame at 100 gives 0.5, which halves that frame's deltas.
                var baseWeight = baseSource.Weight / baseFrame.Weight;

                // A near-zero scale would add nothing, so the three vertex passes are skipped.
                if (Mathf.Approximately(baseWeight, 0))
                {
                    continue;
                }

                // Contributions from all sources are summed, so two sources moving the same vertex
                // add linearly.
                for (var i = 0; i < vertexCount; i++)
                {
                    deltaVertices[i] += baseDeltaVertices[i] * baseWeight;
                }
                for (var i = 0; i < vertexCount; i++)
                {
                    deltaNormals[i] += baseDeltaNormals[i] * baseWeight;
                }
                for (var i = 0; i < vertexCount; i++)
                {
                    deltaTangents[i] += baseDeltaTangents[i] * baseWeight;
                }
            }
        }

        private static BlendShape FindBlendShape(IEnumerable<BlendShape> blendShapes, string compatKey)
        {
            foreach (var blendShape in blendShapes)
            {
                // This is a linear search by exact string match. With duplicate compat keys, the
                // first one wins.
                if (blendShape.CompatKey == compatKey)
                {
                    return blendShape;
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps the first frame whose weight exceeds the requested one; if there is none, it falls
        /// back to the final frame. An empty frame list returns null.
        /// </summary>
        private static BlendShapeFrame FindBlendShapeFrame(BlendShape blendShape, float weight)
        {
            BlendShapeFrame result                                  = null;
            foreach (var frame in blendShape.Frames)
            {
                // The comparison is strict. With frames at 50 and 100: a request of 30 picks 50
                // (scale 0.6); a request of 50 picks 100 (scale 0.5); a request of 100 falls back
                // to the last frame (scale 1).
                if (weight < frame.Weight)
                {
                    result = frame;
                    break;
                }
            }
            if (result == null && blendShape.Frames.Length >= 1)
            {
                result = blendShape.Frames.Last();
            }

            return result;
        }

        private static BlendShapeFrame FindBlendShapeFrame(IEnumerable<BlendShape> blendShapes, string compatKey, float weight)
        {
            var blendShape = FindBlendShape(blendShapes, compatKey);
            if (blendShape == null)
            {
                return null;
            }
            return FindBlendShapeFrame(blendShape, weight);
        }
    }
}
