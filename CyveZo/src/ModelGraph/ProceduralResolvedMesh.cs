/*
 * Procedural mesh that reads its body, revision and update flag on every access from its plugin
 * instance's resolved-mesh outputs, found through the graph's plugin instance collection by
 * instance id and output key. Nothing is cached, so each read reflects the current plugin output.
 */
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
public sealed class ProceduralResolvedMesh : ProceduralMesh<ResolvedMesh,ProceduralResolvedMeshId,PluginResolvedMeshOutputKey>
{
	private PluginResolvedMeshOutput GetMeshOutput()
	{
		return this.Project.PluginInstanceCollection.Get(this.PluginInstanceId).ResolvedMeshOutputs[this.PluginMeshOutputKey];
	}

	public override ResolvedMesh MeshBody
	{
		get
		{
			return GetMeshOutput().OutputMesh;
		}
	}

	public override long Revision
	{
		get
		{
			return GetMeshOutput().Revision;
		}
	}

	public override bool NeedsUpdateDependents
	{
		get
		{
			return GetMeshOutput().NeedsUpdateDependents;
		}
	}

	public ProceduralResolvedMesh( ProceduralResolvedMeshId id, Graph graph, PluginInstanceId pluginInstanceId, PluginResolvedMeshOutputKey pluginMeshOutputKey )
		: base( id, graph, pluginInstanceId, pluginMeshOutputKey )
	{
	}
}

} // CyveZo.ModelGraph
