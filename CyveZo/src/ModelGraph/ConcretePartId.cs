/*
 * Typed string identifier for a concrete part, kept apart from other string-based id types.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{

public sealed class ConcretePartId : PrimitiveWrapper<string>
{
	private ConcretePartId() : base() {}
	public ConcretePartId( string val ) : base(val) {}
}

} // CyveZo.ModelGraph
