/*
 * Generic store of restorable wrappers around procedural meshes, keyed by each mesh's typed
 * procedural id, which Add reads from the wrapped mesh without loading it. Add throws on a
 * duplicate id, Get throws on an unknown one, Remove ignores absent ids, and GetMeshes returns the
 * live value collection.
 */
using System.Collections.Generic;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
public sealed class ProceduralMeshCollection<
	DerivedProceduralMesh,
	DerivedMesh,
	DerivedMeshId,
	MeshOutputKey> where DerivedProceduralMesh : ProceduralMesh<DerivedMesh,DerivedMeshId,MeshOutputKey>
	where DerivedMeshId : MeshId, IProceduralObjectId
{
	public Dictionary<DerivedMeshId,RestorableWrapper<DerivedProceduralMesh>> meshes;

	public ProceduralMeshCollection()
	{
		meshes = new Dictionary<DerivedMeshId,RestorableWrapper<DerivedProceduralMesh>>();
	}

	public void Add( RestorableWrapper<DerivedProceduralMesh> mesh )
	{
		meshes.Add( mesh.UnsafeGetWithoutLoading().ProceduralMeshId, mesh );
	}

	public void Remove( DerivedMeshId id )
	{
		meshes.Remove( id );
	}

	public RestorableWrapper<DerivedProceduralMesh> Get( DerivedMeshId id )
	{
		return meshes[id];
	}

	public IEnumerable<RestorableWrapper<DerivedProceduralMesh>> GetMeshes()
	{
		return meshes.Values;
	}
}

} // CyveZo.ModelGraph
