/*
 * Typed string naming a part category; a concrete part holds several.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{


public sealed class PartCategory : PrimitiveWrapper<string>
{
	private PartCategory() : base() {}
	public PartCategory( string val ) : base(val) {}
}


}
