/*
 * Welds the unresolved mesh referenced by a MeshId and publishes the weld result as an untyped
 * output. The mesh is fetched synchronously or asynchronously depending on sync. Welding is redone
 * only when the mesh or the plugin is flagged for update.
 */
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;

namespace CyveZo.Plugin
{
    internal sealed class MeshWeldPluginImplementation : IPluginImplementation
    {
        public static readonly PluginInputKey MeshInputKey = new PluginInputKey("MeshInput");
        public static readonly PluginAnyOutputKey MeshWeldResultOutputKey = new PluginAnyOutputKey("MeshWeldResultOutput");

        private PluginInput meshInput;
        private PluginAnyOutput meshWeldResultOutput;

        public void Initialize(PluginImplementationArgs args)
        {
            meshInput = new PluginInput();
            args.Inputs.Add(MeshInputKey, meshInput);
            meshWeldResultOutput = new PluginAnyOutput();
            args.AnyOutputs.Add(MeshWeldResultOutputKey, meshWeldResultOutput);
        }

        public bool Update(PluginImplementationArgs args, bool sync)
        {
            var meshId = meshInput.Reference as MeshId;
            if (meshId == null)
            {
                return true;
            }
            IMesh<UnresolvedMesh> unresolvedMesh;
            if (sync)
            {
                unresolvedMesh = args.Project.GetUnresolvedMesh(meshId).GetSync();
            }
            else {
                // In async mode the mesh may not be available yet. In that case the method returns
                // false, unlike every other early exit, which returns true.
                args.Project.GetUnresolvedMesh(meshId).GetAsync(out unresolvedMesh);
                if (unresolvedMesh == null)
                {
                    return false;
                }
            }

            // An unchanged mesh with no pending plugin update keeps the previous weld result and
            // does not notify dependents.
            if (!unresolvedMesh.NeedsUpdateDependents && !args.NeedsUpdate)
            {
                return true;
            }

            var result = MeshWeldUtil.Weld<UnresolvedMesh, UnresolvedBoneId>(unresolvedMesh.MeshBody);
            meshWeldResultOutput.NeedsUpdateDependents = true;
            meshWeldResultOutput.OutputObject = result;

            args.NotifyUpdated();
            return true;
        }

        public void Dispose()
        {
        }
    }
}
