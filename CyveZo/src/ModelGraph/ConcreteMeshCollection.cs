/*
 * Keeps restorable wrappers of concrete meshes in a dictionary keyed by the id read from each
 * wrapped mesh without loading it. Add throws on a duplicate id, Get throws on an unknown one, and
 * Dispose disposes every wrapper held.
 */
using System;
using System.Collections.Generic;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{

public sealed class ConcreteMeshCollection : IDisposable
{
	private Dictionary<ConcreteMeshId,RestorableWrapper<ConcreteMesh>> meshes;

	public ConcreteMeshCollection()
	{
		meshes = new Dictionary<ConcreteMeshId,RestorableWrapper<ConcreteMesh>>();
	}

	public void Add( RestorableWrapper<ConcreteMesh> mesh )
	{
		meshes.Add( mesh.UnsafeGetWithoutLoading().ConcreteMeshId, mesh );
	}

	public void Remove( ConcreteMeshId id )
	{
		meshes.Remove( id );
	}

	public RestorableWrapper<ConcreteMesh> Get( ConcreteMeshId id )
	{
		return meshes[id];
	}

	public void ClearAllNeedsUpdateDependents()
	{
		foreach( var mesh in meshes.Values )
		{
			mesh.UnsafeGetWithoutLoading().ClearNeedsUpdateDependents();
		}
	}

	public void Dispose()
	{
		foreach( var mesh in meshes.Values )
		{
			mesh.Dispose();
		}
	}
}

} // CyveZo.ModelGraph
