/*
 * Builds the fringe of one welded mesh from a collection of candidate welded meshes and publishes
 * the result as an untyped output. Each Update reads the candidate ids into two parallel lists and
 * compares them with the ids used at the last fringing. It skips work when those ids, the welded
 * mesh and every candidate are unchanged. Both lists are scratch state that is cleared before each
 * return after they are filled, so only prevFringeCandidateWeldedMeshIds carries over between
 * updates.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;

namespace CyveZo.Plugin
{
    internal sealed class MeshFringePluginImplementation : IPluginImplementation
    {
        public static readonly PluginInputKey WeldedMeshInputKey = new PluginInputKey("WeldedMeshInput");
        public static readonly PluginInputKey FringeCandidateWeldedMeshesInputKey = new PluginInputKey("FringeCandidateWeldedMeshesInput");
        public static readonly PluginAnyOutputKey MeshFringeResultOutputKey = new PluginAnyOutputKey("MeshFringeResultOutput");

        private PluginInput weldedMeshInput;
        private PluginInput fringeCandidateWeldedMeshesInput;
        private PluginAnyOutput meshFringeResultOutput;

        /// <summary>
        /// Index i of this list and of the next list refer to the same candidate; both are filled
        /// in collection order.
        /// </summary>
        private readonly List<IntermediateObjectId> fringeCandidateWeldedMeshIds = new List<IntermediateObjectId>();
        private readonly List<IntermediateObject> fringeCandidateWeldedMeshes = new List<IntermediateObject>();
        /// <summary>
        /// Null until the first fringing, which forces the first Update that passes the input
        /// checks to compute a result.
        /// </summary>
        private IntermediateObjectId[] prevFringeCandidateWeldedMeshIds = null;
        
        public void Initialize(PluginImplementationArgs args)
        {
            weldedMeshInput = new PluginInput();
            args.Inputs.Add(WeldedMeshInputKey, weldedMeshInput);
            fringeCandidateWeldedMeshesInput = new PluginInput();
            args.Inputs.Add(FringeCandidateWeldedMeshesInputKey, fringeCandidateWeldedMeshesInput);
            meshFringeResultOutput = new PluginAnyOutput();
            args.AnyOutputs.Add(MeshFringeResultOutputKey, meshFringeResultOutput);
        }

        private void ClearLists()
        {
            fringeCandidateWeldedMeshIds.Clear();
            fringeCandidateWeldedMeshes.Clear();
        }

        public bool Update(PluginImplementationArgs args, bool sync)
        {
            var weldedMeshId = weldedMeshInput.Reference as IntermediateObjectId;
            if (weldedMeshId == null)
            {
                return true;
            }
            if (!(fringeCandidateWeldedMeshesInput.Reference is IPluginInputCollection fringeCandidateWeldedMeshIdCollection))
            {
                return true;
            }
            var weldedObject = args.Project.GetIntermediateObject(weldedMeshId);
            if (!(weldedObject.Object is MeshWeldUtil.Result<UnresolvedMesh, UnresolvedBoneId> weldedMeshResult))
            {
                return true;
            }

            // Entries that are not IntermediateObjectId are skipped here, so they take no part in
            // the change check or the fringing.
            ClearLists();
            foreach (var fringeCandidateWeldedMeshIdObject in fringeCandidateWeldedMeshIdCollection)
            {
                var fringeCandidateWeldedMeshId = fringeCandidateWeldedMeshIdObject as IntermediateObjectId;
                if (fringeCandidateWeldedMeshId == null)
                {
                    continue;
                }
                var fringeCandidateWeldedMeshObject = args.Project.GetIntermediateObject(fringeCandidateWeldedMeshId);
                fringeCandidateWeldedMeshIds.Add(fringeCandidateWeldedMeshId);
                fringeCandidateWeldedMeshes.Add(fringeCandidateWeldedMeshObject);
            }

            // SequenceEqual is order-sensitive, so reordering the same candidates also triggers
            // refringing.
            if (!weldedObject.NeedsUpdateDependents && this.prevFringeCandidateWeldedMeshIds != null && this.prevFringeCandidateWeldedMeshIds.SequenceEqual(this.fringeCandidateWeldedMeshIds))
            {
                if (!fringeCandidateWeldedMeshes.Any(fringeCandidateWeldedMesh => fringeCandidateWeldedMesh.NeedsUpdateDependents) &&
                    !args.NeedsUpdate)
                {
                    ClearLists();
                    return true;
                }
            }

            // Excludes the welded mesh itself if it is listed as a candidate, and drops any
            // candidate whose object is not a weld result.
            var candidates = fringeCandidateWeldedMeshes
                .Where(o => o.Id != weldedMeshId)
                .Select(o => o.Object)
                .OfType<MeshWeldUtil.Result<UnresolvedMesh, UnresolvedBoneId>>()
                .ToArray();
            var result = MeshFringingUtil.Fringe(weldedMeshResult, candidates);
            meshFringeResultOutput.NeedsUpdateDependents = true;
            meshFringeResultOutput.OutputObject = result;

            // Copied to an array because the list is cleared just below.
            this.prevFringeCandidateWeldedMeshIds = this.fringeCandidateWeldedMeshIds.ToArray();

            args.NotifyUpdated();
            ClearLists();
            return true;
        }

        public void Dispose()
        {
        }
    }
}
