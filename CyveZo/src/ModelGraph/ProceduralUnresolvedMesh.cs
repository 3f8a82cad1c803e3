/*
 * Procedural mesh that reads its body, revision and update flag on every access from its plugin
 * instance's unresolved-mesh outputs, located through the graph's plugin instance collection by
 * instance id and output key. Nothing is cached here, so each read sees the current plugin output.
 */
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
public sealed class ProceduralUnresolvedMesh : ProceduralMesh<UnresolvedMesh,ProceduralUnresolvedMeshId,PluginUnresolvedMeshOutputKey>
{
	private PluginUnresolvedMeshOutput GetMeshOutput()
	{
		return this.Project.PluginInstanceCollection.Get(this.PluginInstanceId).UnresolvedMeshOutputs[this.PluginMeshOutputKey];
	}

	public override UnresolvedMesh MeshBody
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

	public ProceduralUnresolvedMesh( ProceduralUnresolvedMeshId id, Graph graph, PluginInstanceId pluginInstanceId, PluginUnresolvedMeshOutputKey pluginMeshOutputKey )
		: base( id, graph, pluginInstanceId, pluginMeshOutputKey )
	{
	}
}

} // CyveZo.ModelGraph
