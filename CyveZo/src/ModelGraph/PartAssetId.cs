/*
 * Typed string identifier for a part asset, distinct from other id types.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{


public sealed class PartAssetId : PrimitiveWrapper<string>
{
	private PartAssetId() : base() {}
	public PartAssetId( string val ) : base(val) {}
}


}
