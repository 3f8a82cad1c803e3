/*
 * Typed string identifier for a part set, used as its collection key.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{


public sealed class PartSetId : PrimitiveWrapper<string>
{
	private PartSetId() : base() {}
	public PartSetId( string val ) : base(val) {}
}


}
