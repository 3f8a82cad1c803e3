/*
 * Indexes object sets by Id and runs whole-collection passes over them. Add throws on a duplicate
 * id, Get throws on an unknown one, and ClearAllNeedsUpdateDependents and UpdateRevision each
 * visit every set in the dictionary's enumeration order.
 */
using System.Collections.Generic;

namespace CyveZo.ModelGraph
{
public sealed class ObjectSetCollection
{
	private Dictionary<ObjectSetId,ObjectSet> objectSets;

	public ObjectSetCollection()
	{
		objectSets = new Dictionary<ObjectSetId,ObjectSet>();
	}

	public void Add( ObjectSet objectSet )
	{
		objectSets.Add( objectSet.Id, objectSet );
	}

	public void Remove( ObjectSetId id )
	{
		objectSets.Remove( id );
	}

	public ObjectSet Get( ObjectSetId id )
	{
		return objectSets[id];
	}

	public void ClearAllNeedsUpdateDependents()
	{
		foreach( var objectSet in objectSets.Values )
		{
			objectSet.ClearNeedsUpdateDependents();
		}
	}

	public void UpdateRevision( Graph graph )
	{
		foreach( var objectSet in objectSets.Values )
		{
			objectSet.UpdateRevision( graph );
		}
	}
}
}
