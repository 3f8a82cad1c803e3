/*
 * Turns a welded and fringed mesh into a posed output mesh on each update. It applies blend-shape
 * values to the body and fringe vertices, skins both with pose matrices built from the skeleton
 * transforms, and recalculates normals across the weld seam using the fringe. It then optionally
 * smooths normals through a mask texture and recalculates tangents. Update skips all work when no
 * input object changed, or when only the skeleton changed but the resulting pose matrices equal
 * the last baked ones. Intermediate arrays live in a reused Buffer, so the published mesh shares
 * its arrays with that buffer. Initialize must run first because it creates the inputs that Update
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;

namespace CyveZo.Plugin
{
    internal sealed class MeshBakePluginImplementation : IPluginImplementation
    {
        public static readonly PluginInputKey MeshInputKey = new PluginInputKey("MeshInput");
        public static readonly PluginInputKey SkeletonTransformsInputKey = new PluginInputKey("SkeletonTransformsInput");
        public static readonly PluginInputKey BlendShapeValuesInputKey = new PluginInputKey("BlendShapeValues");
        public static readonly PluginInputKey SynthesizedBlendShapesInputKey = new PluginInputKey("SynthesizedBlendShapes");
        public static readonly PluginInputKey NormalSmoothingIntensityInputKey = new PluginInputKey("NormalSmoothingIntensityInputKey");
        public static readonly PluginResolvedMeshOutputKey MeshOutputKey = new PluginResolvedMeshOutputKey("MeshOutput");

        private PluginInput meshInput;
        private PluginInput skeletonTransformsInput;
        private PluginInput blendShapeValuesInput;
        private PluginInput synthesizedBlendShapesInput;
        private PluginInput normalSmoothingIntensityInput;
        private PluginResolvedMeshOutput meshOutput;

        /// <summary>
        /// Passed to every shallow resolve of the body mesh and of the fringe bone names, so all
        /// ids in one bake are resolved against the same value.
        /// </summary>
        public string transferableId;
        /// <summary>
        /// Selects which of the mesh's own blend shapes are deep-copied into the buffer and
        /// skinned; Buffer and IsSameShape both read it, so it must be non-null once Update reaches
        /// the buffer check.
        /// </summary>
        public string[] dynamicBlendShapeCompatKeys;

        /// <summary>
        /// Passed to skinning when there is no synthesis result, so no new empty array is allocated
        /// per update.
        /// </summary>
        private static readonly BlendShape[] emptyBlendShapes = new BlendShape[0];

        /// <summary>
        /// Used only for element-wise comparison of pose arrays in the early-exit check of Update.
        /// </summary>
        private static readonly MatrixEqualityComparer s_matrixEqualityComparer = new MatrixEqualityComparer();

        private Buffer buffer;
        /// <summary>
        /// Pose matrices of the last full bake, or null before the first one; while either array is
        /// null the pose-equality shortcut is skipped and a skeleton change always forces a bake.
        /// </summary>
        private Matrix4x4[] lastPoseMatrices = null;
        private Matrix4x4[] lastFringePoseMatrices = null;

        /// <summary>
        /// The mask texture is sampled into a per-vertex buffer once per buffer. After that only the
        /// intensity is applied.
        /// </summary>
        private bool shouldUpdateNormalSmoothingTextureBufferCache = true;
        /// <summary>
        /// Static, so all instances share one copy; the first Initialize that finds it null loads
        /// it, and later instances reuse it.
        /// </summary>
        private static Texture2D normalSmoothingMaskTexture;


        /// <summary>
        /// Scratch arrays sized for one vertex count, fringe count and blend-shape layout. Each
        /// pipeline stage writes in place into its own array, and the published mesh references
        /// these arrays, so the next bake overwrites what was last published.
        /// </summary>
        private sealed class Buffer
        {
            public readonly int vertexCount;
            public readonly int fringeVertexCount;
            public readonly Vector3[] blendShapedVertices;
            public readonly Vector3[] blendShapedFringeVertices;
            public readonly Vector3[] skinnedVertices;
            public readonly Vector3[] smoothedNormals;
            public readonly BlendShape[] skinnedBlendShapes;
            public readonly float[] normalSmoothingTextureBufferCache;
            public readonly Vector3[] skinnedFringeVertices;
            public readonly Vector3[] recalculatedNormals;
            public readonly Vector4[] recalculatedTangents;
            public readonly TangentRecalculationUtil.CalcBuffer tangentCalcBuffer;

            public Buffer(int vertexCount, int fringeVertexCount, ResolvedMesh mesh, string[] dynamicBlendShapeCompatKeys,
                BlendShapeSynthesizeUtil.Result blendShapeSynthesizeResult)
            {
                this.vertexCount = vertexCount;
                this.fringeVertexCount = fringeVertexCount;
                this.blendShapedVertices = new Vector3[vertexCount];
                this.blendShapedFringeVertices = new Vector3[fringeVertexCount];
                this.skinnedVertices = new Vector3[vertexCount];
                this.smoothedNormals = new Vector3[vertexCount];
                // Layout that IsSameShape checks: first deep copies of the mesh shapes whose
                // CompatKey is in the key list, kept in mesh order, then deep copies of any
                // synthesized shapes; skinning writes into these copies rather than into the
                // source shapes.
                this.skinnedBlendShapes =
                    mesh.BlendShapes
                        .Where(blendShape => dynamicBlendShapeCompatKeys.Contains(blendShape.CompatKey))
                        .Select(blendShape => blendShape.CloneDeep())
                        .Concat(blendShapeSynthesizeResult != null
                            ? blendShapeSynthesizeResult.BlendShapes.Select(blendShape => blendShape.CloneDeep())
                            : new BlendShape[0])
                        .ToArray();
                this.normalSmoothingTextureBufferCache = new float[vertexCount];
                this.skinnedFringeVertices = new Vector3[fringeVertexCount];
                this.recalculatedNormals = new Vector3[vertexCount];
                this.recalculatedTangents = new Vector4[vertexCount];
                this.tangentCalcBuffer = new TangentRecalculationUtil.CalcBuffer(vertexCount);
            }

            /// <summary>
            /// Compares only identity, not shape data: total count, then the leading CompatKeys
            /// against the key list index by index, then the trailing synthesized entries by both
            /// CompatKey and PhysicalKey. For example, keys {"a","b"} plus one synthesized shape
            /// expect three entries: "a", "b", and then the synthesized one.
            /// </summary>
            public bool IsSameShape(string[] dynamicBlendShapeCompatKeys, BlendShapeSynthesizeUtil.Result blendShapeSynthesizeResult)
            {
                var blendShapeCount = dynamicBlendShapeCompatKeys.Length + (blendShapeSynthesizeResult == null ? 0 : blendShapeSynthesizeResult.BlendShapes.Length);
                if (skinnedBlendShapes.Length != blendShapeCount)
                {
                    return false;
                }
                for (int i = 0; i < dynamicBlendShapeCompatKeys.Length; i++)
                {
                    if (skinnedBlendShapes[i].CompatKey != dynamicBlendShapeCompatKeys[i])
                    {
                        return false;
                    }
                }
                if (blendShapeSynthesizeResult != null)
                {
                    for (int i = 0; i < blendShapeSynthesizeResult.BlendShapes.Length; i++)
                    {
                        if (skinnedBlendShapes[i + dynamicBlendShapeCompatKeys.Length].CompatKey != blendShapeSynthesizeResult.BlendShapes[i].CompatKey ||
                            skinnedBlendShapes[i + dynamicBlendShapeCompatKeys.Length].PhysicalKey != blendShapeSynthesizeResult.BlendShapes[i].PhysicalKey)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        private sealed class MatrixEqualityComparer : IEqualityComparer<Matrix4x4>
        {
            public bool Equals(Matrix4x4 x, Matrix4x4 y)
            {
                return x == y;
            }

            /// <summary>
            /// Enumerable.SequenceEqual with a comparer calls only Equals, so this constant hash is
            /// never consulted by the calls in Update.
            /// </summary>
            public int GetHashCode(Matrix4x4 obj)
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Registers the five inputs and the one output with the graph and keeps references to
        /// them, so Update can read each input's Reference and write the output directly.
        /// </summary>
        public void Initialize(PluginImplementationArgs args)
        {
            meshInput = new PluginInput();
            args.Inputs.Add(MeshInputKey, meshInput);
            skeletonTransformsInput = new PluginInput();
            args.Inputs.Add(SkeletonTransformsInputKey, skeletonTransformsInput);
            blendShapeValuesInput = new PluginInput();
            args.Inputs.Add(BlendShapeValuesInputKey, blendShapeValuesInput);
            synthesizedBlendShapesInput = new PluginInput();
            args.Inputs.Add(SynthesizedBlendShapesInputKey, synthesizedBlendShapesInput);
            normalSmoothingIntensityInput = new PluginInput();
            args.Inputs.Add(NormalSmoothingIntensityInputKey, normalSmoothingIntensityInput);
            meshOutput = new PluginResolvedMeshOutput();
            args.ResolvedMeshOutputs.Add(MeshOutputKey, meshOutput);
            // Instantiate stores a copy of the loaded resource, and the null check means only the
            // first initializing instance performs the load.
            if (normalSmoothingMaskTexture == null)
            {
                normalSmoothingMaskTexture = UnityEngine.Object.Instantiate(Resources.Load<Texture2D>("CyveZo/Plugins/MeshBake/NormalSmoothingMaskTexture"));
            }
        }

        /// <summary>
        /// Every path returns true; when an input is missing or of the wrong type, the method
        /// returns before touching the output, so the last published mesh stays in place.
        /// </summary>
        public bool Update(PluginImplementationArgs args, bool sync)
        {
            if (!(meshInput.Reference is IntermediateObjectId meshId))
            {
                return true;
            }
            if (!(skeletonTransformsInput.Reference is IntermediateObjectId skeletonTransformsDictId))
            {
                return true;
            }
            if (!(blendShapeValuesInput.Reference is PluginInputParameterSet blendShapeValues))
            {
                return true;
            }
            // The synthesized blend shapes are optional: a missing or non-id reference leaves this
            // null, and the bake proceeds without synthesized shapes.
            var blendShapeSynthesizeResultId = synthesizedBlendShapesInput.Reference as IntermediateObjectId;
            if (!(normalSmoothingIntensityInput.Reference is float normalSmoothingIntensity))
            {
                return true;
            }
            var body = args.Project.GetIntermediateObject(meshId);
            if (!(body.Object is MeshFringingUtil.Result<UnresolvedMesh, UnresolvedBoneId> weldFringe))
            {
                return true;
            }
            var skeletonTransforms = args.Project.GetIntermediateObject(skeletonTransformsDictId);
            if (!(skeletonTransforms.Object is Dictionary<ResolvedBoneId, Matrix4x4> skeletonTransformsDict))
            {
                return true;
            }

            BlendShapeSynthesizeUtil.Result blendShapeSynthesizeResult = null;
            bool needsUpdateBlendShapeSynthesizeResult = false;
            // A synthesis result that changed upstream must force a bake, so its dirty flag joins
            // the cache check below.
            if (blendShapeSynthesizeResultId != null)
            {
                var blendShapeSynthesizeResultObject = args.Project.GetIntermediateObject(blendShapeSynthesizeResultId);
                blendShapeSynthesizeResult = blendShapeSynthesizeResultObject.Object as BlendShapeSynthesizeUtil.Result;
                needsUpdateBlendShapeSynthesizeResult = blendShapeSynthesizeResultObject.NeedsUpdateDependents;
            }

            ResolvedMesh body_uncached = null;
            MeshFringe<ResolvedMesh, ResolvedBoneId> fringe_uncached = null;
            Matrix4x4[] poseMatrices_uncached = null;
            Matrix4x4[] poseFringeMatrices_uncached = null;
            // Shortcut when the mesh, the synthesis result and the plugin itself are unchanged. If
            // the skeleton is also unchanged, the method returns at once. If the skeleton changed
            // and a previous bake exists, it builds the new pose arrays and returns when both
            // equal the last ones. Any values it built are reused below instead of being computed
            // twice.
            if (!body.NeedsUpdateDependents && !needsUpdateBlendShapeSynthesizeResult && !args.NeedsUpdate)
            {
                if (skeletonTransforms.NeedsUpdateDependents)
                {
                    if (lastPoseMatrices != null && lastFringePoseMatrices != null)
                    {
                        body_uncached = weldFringe.WeldedMesh.originalMesh.ToResolvedShallow(transferableId);
                        fringe_uncached = ShallowResolveMeshFringe(weldFringe.MeshFringe, transferableId);
                        poseMatrices_uncached = SkinningUtil.SkeletonTransformsToPoseMatrices<ResolvedBoneId>(body_uncached.BoneNames, skeletonTransformsDict);
                        poseFringeMatrices_uncached = SkinningUtil.SkeletonTransformsToPoseMatrices<ResolvedBoneId>(fringe_uncached.BoneNames, skeletonTransformsDict);
                        if (lastPoseMatrices.SequenceEqual(poseMatrices_uncached, s_matrixEqualityComparer) &&
                            lastFringePoseMatrices.SequenceEqual(poseFringeMatrices_uncached, s_matrixEqualityComparer))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return true;
                }
            }

            // Fills in whatever the shortcut did not compute; after a cache miss on pose equality,
            // all four values are already set and none is rebuilt.
            if (body_uncached == null)
            {
                body_uncached = weldFringe.WeldedMesh.originalMesh.ToResolvedShallow(transferableId);
            }
            if (fringe_uncached == null)
            {
                fringe_uncached = ShallowResolveMeshFringe(weldFringe.MeshFringe, transferableId);
            }
            if (poseMatrices_uncached == null)
            {
                poseMatrices_uncached = SkinningUtil.SkeletonTransformsToPoseMatrices<ResolvedBoneId>(body_uncached.BoneNames, skeletonTransformsDict);
            }
            if (poseFringeMatrices_uncached == null)
            {
                poseFringeMatrices_uncached = SkinningUtil.SkeletonTransformsToPoseMatrices<ResolvedBoneId>(fringe_uncached.BoneNames, skeletonTransformsDict);
            }

            // The fringe count comes from the unresolved fringe, which shares its Vertices array
            // with fringe_uncached, so both counts describe the arrays that are baked below.
            var vertexCount = body_uncached.Vertices.Length;
            var fringeCount = weldFringe.MeshFringe.Vertices.Length;
            // Rebuilds the buffer when sizes or the blend-shape layout differ, and marks the mask
            // cache stale because the new buffer starts with a zeroed mask array.
            if (this.buffer == null || this.buffer.vertexCount != vertexCount || this.buffer.fringeVertexCount != fringeCount ||
                    !this.buffer.IsSameShape(dynamicBlendShapeCompatKeys, blendShapeSynthesizeResult))
            {
                this.buffer = new Buffer(vertexCount, fringeCount, body_uncached, dynamicBlendShapeCompatKeys, blendShapeSynthesizeResult);
                this.shouldUpdateNormalSmoothingTextureBufferCache = true;
            }

            // Each stage takes a shallow clone of the resolved body or fringe and points one array
            // at a buffer array, so the next stage reads the previous stage's output: blend
            // shapes, then skinning, then normals, then tangents.
            BlendShapeUtil.BakeInplace<ResolvedMesh, ResolvedBoneId>(body_uncached, blendShapeValues.Body, this.buffer.blendShapedVertices, null, null);
            var body_blendShaped = body_uncached.ShallowClone();
            body_blendShaped.Vertices = this.buffer.blendShapedVertices;
            BlendShapeUtil.BakeFringeInplace(weldFringe.MeshFringe, blendShapeValues.Body, this.buffer.blendShapedFringeVertices);
            var fringe_blendShaped = fringe_uncached.ShallowClone();
            fringe_blendShaped.Vertices = this.buffer.blendShapedFringeVertices;

            // Skinning reads the blend-shaped vertices and the synthesized shapes, writes skinned
            // vertices and skinned blend shapes into the buffer, and returns bindposes and bounds,
            // which are set on the output mesh.
            SkinningUtil.BakeInplace(
                body_blendShaped,
                poseMatrices_uncached,
                blendShapeSynthesizeResult?.BlendShapes ?? emptyBlendShapes,
                this.buffer.skinnedVertices,
                null,
                null,
                this.buffer.skinnedBlendShapes,
                out var bindposes, out var bounds);
            var body_skinnedBlendShaped = body_uncached.ShallowClone();
            body_skinnedBlendShaped.Vertices = this.buffer.skinnedVertices;
            body_skinnedBlendShaped.BlendShapes = this.buffer.skinnedBlendShapes;
            body_skinnedBlendShaped.Bindposes = bindposes;
            body_skinnedBlendShaped.Bounds = bounds;

            // The fringe is skinned with its own pose matrices, which are built from the fringe's
            // bone names, because those bone names can differ from the body's.
            SkinningUtil.BakeFringeInplace(fringe_blendShaped, poseFringeMatrices_uncached, this.buffer.skinnedFringeVertices);
            var fringe_skinnedBlendShaped = fringe_uncached.ShallowClone();
            fringe_skinnedBlendShaped.Vertices = this.buffer.skinnedFringeVertices;

            // Normals are computed with the welding table and the skinned fringe, so vertices on a
            // seam take the surrounding geometry into account rather than only their own
            // triangles.
            NormalRecalculationUtil.RecalculateNormalsWithFringeInplace(
                body_skinnedBlendShaped, weldFringe.WeldedMesh.weldingTable, fringe_skinnedBlendShaped,
                this.buffer.recalculatedNormals);
            body_skinnedBlendShaped.Normals = this.buffer.recalculatedNormals;

            // Smoothing runs only when the mask loaded and the intensity is positive; at zero or
            // below, the recalculated normals stay on the mesh.
            if (normalSmoothingMaskTexture != null && normalSmoothingIntensity > 0f)
            {
                // The mask buffer is filled once for each new buffer, so it depends on UV staying
                // the same while the buffer is kept.
                if (this.shouldUpdateNormalSmoothingTextureBufferCache)
                {
                    NormalSmoothingUtil.CreateNormalSmoothingMaskTextureBuffer(body_skinnedBlendShaped, this.buffer.normalSmoothingTextureBufferCache, normalSmoothingMaskTexture);
                    this.shouldUpdateNormalSmoothingTextureBufferCache = false;
                }
                // The cached per-vertex mask values are combined with the current intensity here,
                // so an intensity change does not resample the texture.
                NormalSmoothingUtil.SmoothNormalsInplace(body_skinnedBlendShaped, this.buffer.smoothedNormals, this.buffer.normalSmoothingTextureBufferCache, normalSmoothingIntensity);
                body_skinnedBlendShaped.Normals = this.buffer.smoothedNormals;
            }

            // Runs after the final normals are assigned, so it sees the smoothed normals whenever
            // smoothing ran.
            TangentRecalculationUtil.RecalculateTangentsInplace(
                body_skinnedBlendShaped, this.buffer.recalculatedTangents,
                this.buffer.tangentCalcBuffer);
            body_skinnedBlendShaped.Tangents = this.buffer.recalculatedTangents;

            // Revision increases on every bake, so dependents can detect new content even though
            // the same buffer arrays are reused.
            meshOutput.NeedsUpdateDependents = true;
            meshOutput.Revision++;
            meshOutput.OutputMesh = body_skinnedBlendShaped;

            // Recorded only after a full bake, so the next skeleton-only change is compared
            // against what was actually published.
            lastPoseMatrices = poseMatrices_uncached;
            lastFringePoseMatrices = poseFringeMatrices_uncached;

            args.NotifyUpdated();
            return true;
        }

        /// <summary>
        /// Shares every array with the unresolved fringe except BoneNames, which is a new array
        /// with each bone id resolved against transferableId.
        /// </summary>
        private static MeshFringe<ResolvedMesh, ResolvedBoneId> ShallowResolveMeshFringe(MeshFringe<UnresolvedMesh, UnresolvedBoneId> unresolved, string transferableId)
        {
            return new MeshFringe<ResolvedMesh, ResolvedBoneId>
            {
                Vertices = unresolved.Vertices,
                BoneWeights = unresolved.BoneWeights,
                BlendShapes = unresolved.BlendShapes,
                Indices = unresolved.Indices,
                BoneNames = unresolved.BoneNames.Select((unresolvedBoneId) => unresolvedBoneId.ToResolvedAdditional(transferableId)).ToArray(),
                Bindposes = unresolved.Bindposes,
            };
        }

        public void Dispose()
        {
        }
    }
}
