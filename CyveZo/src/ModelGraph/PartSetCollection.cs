/*
 * Indexes part sets by Id; Add throws on a duplicate and Get on an unknown id, so check Contains
 * first when unsure. GetPartSets returns the live value collection.
 */
using System.Collections.Generic;

namespace CyveZo.ModelGraph
{

public sealed class PartSetCollection
{
	private Dictionary<PartSetId,PartSet> partSets;

	public PartSetCollection()
	{
		partSets = new Dictionary<PartSetId,PartSet>();
	}

	public void Add( PartSet partSet )
	{
		partSets.Add( partSet.Id, partSet );
	}

	public bool Contains( PartSetId id )
	{
		return partSets.ContainsKey( id );
	}

	public PartSet Get( PartSetId id )
	{
		return partSets[id];
	}

	public IEnumerable<PartSet> GetPartSets()
	{
		return partSets.Values;
	}
}

} // CyveZo.ModelGraph
