/*
 * Builds a hair mesh from HairishParameter and publishes it through the one unresolved mesh output
 * that Initialize registers, so Initialize must come first. Update rebuilds only when
 * args.NeedsUpdate is set, then bumps the output revision and notifies the graph.
 */
using System.Linq;
using CyveZo.Common.Algorithm;
using CyveZo.ModelGraph;

namespace CyveZo.Plugin
{
    /// <summary>Plugin to generate a hair mesh from hair parameters</summary>
    internal sealed class HairPluginImplementation : IPluginImplementation
    {
        public static readonly PluginUnresolvedMeshOutputKey MeshOutputKey = new PluginUnresolvedMeshOutputKey("MeshOutput");

        public HairUtil.HairParameterSet HairishParameter { get; set; }
        
        PluginUnresolvedMeshOutput meshOutput;

        public void Initialize(PluginImplementationArgs args)
        {
            meshOutput = new PluginUnresolvedMeshOutput();
            args.UnresolvedMeshOutputs.Add(MeshOutputKey, meshOutput);
        }

        public bool Update(PluginImplementationArgs args, bool sync)
        {
            if (!args.NeedsUpdate)
                return true;
            
            var mesh = HairUtil.ConstructMesh(HairishParameter);
            // Bone data from the parameter set is used only when all three arrays are present;
            // otherwise the mesh is bound to the head bone alone.
            if (HairishParameter.Joints == null || HairishParameter.BoneIds == null ||
                HairishParameter.Bindposes == null)
            {
                mesh.Bindposes = new[] {UnityEngine.Matrix4x4.identity};
                mesh.BoneNames = new[] {new Common.Types.UnresolvedBoneId("J_Bip_C_Head")};
            }
            else
            {
                // The head bone and its identity bindpose always sit at index 0, so the parameter
                // set's bindposes and bone ids start at index 1.
                mesh.Bindposes = new[] { UnityEngine.Matrix4x4.identity }.Concat(HairishParameter.Bindposes).ToArray();
                mesh.BoneNames = new[] {new Common.Types.UnresolvedBoneId("J_Bip_C_Head")}.Concat(HairishParameter.BoneIds).ToArray();
            }
            
            meshOutput.NeedsUpdateDependents = true;
            meshOutput.Revision += 1;
            meshOutput.OutputMesh = mesh;
            args.NotifyUpdated();

            return true;
        }

        public void Dispose()
        {
        }
    }
}
