/*
 * Typed string identifier for the template a part set comes from.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{


public sealed class PartSetTemplateId : PrimitiveWrapper<string>
{
	private PartSetTemplateId() : base() {}
	public PartSetTemplateId( string val ) : base(val) {}
}


}
