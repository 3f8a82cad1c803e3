/*
 * Indexes concrete parts by their Id. Add throws on a duplicate id, Get throws
 * KeyNotFoundException for an unknown one, and Remove of an absent id does nothing.
 */
using System.Collections.Generic;

namespace CyveZo.ModelGraph
{
public sealed class ConcretePartCollection
{
	private Dictionary<ConcretePartId,ConcretePart> concreteParts;

	public ConcretePartCollection()
	{
		concreteParts = new Dictionary<ConcretePartId,ConcretePart>();
	}

	public void Add( ConcretePart concretePart )
	{
		concreteParts.Add( concretePart.Id, concretePart );
	}

	public void Remove( ConcretePartId id )
	{
		concreteParts.Remove( id );
	}

	public ConcretePart Get( ConcretePartId id )
	{
		return concreteParts[id];
	}
}

} // CyveZo.ModelGraph
