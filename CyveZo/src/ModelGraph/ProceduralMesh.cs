/*
 * Base for meshes produced by a plugin instance: it records the graph, the plugin instance id and
 * the output key, and derived classes read body, revision and update flag from that plugin output
 * on each access. Restoration holds no data here; it only switches RestorationState between Freed,
 * the initial state, and Restored, while Cleanup and Dispose do nothing.
 */
using System;
using CyveZo.Common;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
public abstract class ProceduralMesh<DerivedMesh,DerivedMeshId,MeshOutputKey> : IMesh<DerivedMesh>, IRestorable, IDisposable, IProceduralObject
	where DerivedMeshId : MeshId, IProceduralObjectId
{
	public RestorationState RestorationState {get; private set;}
	public DerivedMeshId ProceduralMeshId {get; private set;}
	public Graph Project {get; private set;}
	public PluginInstanceId PluginInstanceId {get; private set;}
	public MeshOutputKey PluginMeshOutputKey {get; private set;}
	public string CacheId {get; private set;}

	/// <summary>
	/// Both general views return the same typed id object.
	/// </summary>
	public MeshId MeshId
	{
		get
		{
			return this.ProceduralMeshId;
		}
	}
	public IProceduralObjectId ProceduralObjectId
	{
		get
		{
			return this.ProceduralMeshId;
		}
	}

	public abstract DerivedMesh MeshBody {get;}
	public abstract long Revision {get;}
	public abstract bool NeedsUpdateDependents {get;}

	protected ProceduralMesh( DerivedMeshId id, Graph graph, PluginInstanceId pluginInstanceId, MeshOutputKey pluginMeshOutputKey )
	{
		this.Project = graph;
		this.ProceduralMeshId = id;
		this.PluginInstanceId = pluginInstanceId;
		this.PluginMeshOutputKey = pluginMeshOutputKey;
		this.RestorationState = RestorationState.Freed;
		this.CacheId = Guid.NewGuid().ToString("N");
	}

	public void FreeResources( RestorationInfo info )
	{
		this.RestorationState = RestorationState.Freed;
	}
	
	public void RestoreResourcesAsync( RestorationInfo info )
	{
		// Restores synchronously at once, so the state is already Restored when this returns.
		RestoreResourcesSync( info );
	}
	
	public void RestoreResourcesSync( RestorationInfo info )
	{
		this.RestorationState = RestorationState.Restored;
	}
	
	public void Cleanup( RestorationInfo info )
	{
	}
	
	public void Dispose()
	{
	}
}

} // CyveZo.ModelGraph
