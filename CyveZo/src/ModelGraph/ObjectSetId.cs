/*
 * Typed string identifier for an object set, used as its collection key.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{


public sealed class ObjectSetId : PrimitiveWrapper<string>
{
	private ObjectSetId() : base() {}
	public ObjectSetId( string val ) : base(val) {}
}


}
