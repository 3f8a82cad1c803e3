/*
 * Computes blended shape data for a connected mesh from the synthesis settings in
 * ResolvedBlendShapeSynthesis and publishes the result on an output of any type. Update first
 * loads the mesh, then recomputes only when the settings differ from the deep copy kept after the
 * last run, or when the graph forces an update. The result object is kept between runs and reused
 * while its shape still fits the mesh and settings. Null settings produce an empty result sized to
 * the mesh's vertex count.
 */
using System;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;
using CyveZo.Restorable;

namespace CyveZo.Plugin
{
    // this class is for test and migration. do not expose this class.
    internal sealed class BlendShapeSynthesizePluginImplementation : IPluginImplementation
    {
        public static readonly PluginInputKey MeshInputKey = new PluginInputKey("MeshInput");
        public static readonly PluginAnyOutputKey SynthesizedBlendShapesOutputKey = new PluginAnyOutputKey("SynthesizedBlendShapesOutput");


        /// <summary>
        /// Compared with object.Equals against a deep copy from the last run, so edits made in
        /// place to this object are still detected.
        /// </summary>
        public ResolvedBlendShapeSynthesis ResolvedBlendShapeSynthesis { get; set; }
        
        private readonly PluginInput meshInput = new PluginInput();
        private readonly PluginAnyOutput synthesizedBlendShapesOutput = new PluginAnyOutput();

        private ResolvedBlendShapeSynthesis prevResolvedBlendShapeSynthesis;
        /// <summary>
        /// Kept across updates so that SynthesizeInplace can overwrite it instead of allocating a
        /// new result each time.
        /// </summary>
        private BlendShapeSynthesizeUtil.Result blendShapeSynthesizeResult;


        public void Initialize(PluginImplementationArgs args)
        {
            args.Inputs.Add(MeshInputKey, meshInput);
            
            args.AnyOutputs.Add(SynthesizedBlendShapesOutputKey, synthesizedBlendShapesOutput);
        }

        public bool Update(
            PluginImplementationArgs args,
            bool sync
        )
        {
            // With no mesh connected, Update reports success and leaves the previous output
            // unchanged.
            var meshId = meshInput.Reference as ModelGraph.MeshId;
            if (meshId == null)
            {
                // do nothing
                return true;
            }

            var mesh = args.Project.GetUnresolvedMesh(meshId);

            UnresolvedMesh meshDereferenced;
            
            if (sync)
            {
                meshDereferenced = mesh.GetSync().MeshBody;
            }
            else
            {
                // Any state other than Restored returns false, so the caller retries once loading
                // has finished.
                if (mesh.GetAsync(out var gotMeshDereferenced) == RestorationState.Restored)
                {
                    meshDereferenced = gotMeshDereferenced.MeshBody;
                }
                else
                {
                    return false;
                }
            }

            // BlendShape計算
            if (object.Equals(prevResolvedBlendShapeSynthesis, ResolvedBlendShapeSynthesis) && !args.NeedsUpdate)
            {
                return true;
            }

            if (ResolvedBlendShapeSynthesis == null)
            {
                // Replaced only when missing or not empty, so repeated updates with null settings
                // keep the same empty result object.
                if (blendShapeSynthesizeResult == null || !blendShapeSynthesizeResult.IsEmpty)
                {
                    blendShapeSynthesizeResult = new BlendShapeSynthesizeUtil.Result(meshDereferenced.Vertices.Length, new ResolvedBlendShapeSynthesis(Enumerable.Empty<ResolvedBlendShapeSynthesizedKey>()));
                }
            }
            else
            {
                // A new buffer is made when the mesh or settings change its shape, for example
                // when the vertex count changes; otherwise the old one is overwritten.
                if (blendShapeSynthesizeResult == null || !blendShapeSynthesizeResult.IsSameShape(meshDereferenced, ResolvedBlendShapeSynthesis))
                {
                    blendShapeSynthesizeResult = new BlendShapeSynthesizeUtil.Result(meshDereferenced.Vertices.Length, ResolvedBlendShapeSynthesis);
                }

                BlendShapeSynthesizeUtil.SynthesizeInplace(
                    blendShapeSynthesizeResult,
                    meshDereferenced,
                    ResolvedBlendShapeSynthesis
                );
            }

            

            synthesizedBlendShapesOutput.NeedsUpdateDependents = true;
            synthesizedBlendShapesOutput.OutputObject = blendShapeSynthesizeResult;
            // The `?.` stores null for null settings, so the next run with null settings compares
            // as equal and can be skipped.
            prevResolvedBlendShapeSynthesis = ResolvedBlendShapeSynthesis?.CloneDeep();
            args.NotifyUpdated();

            return true;
        }

        public void Dispose()
        {
        }
    }
}
