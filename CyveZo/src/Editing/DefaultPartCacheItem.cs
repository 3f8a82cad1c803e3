/*
 * Sealed cache entry that ties a string asset id to a part asset and its concrete part graph id.
 */
using CyveZo.ModelGraph;
using CyveZo.Common.AssetTypes;

namespace CyveZo.Editing
{
	public sealed class DefaultPartCacheItem : DefaultCacheItemWithAsset< string, Part, ConcretePartId >
	{
		public DefaultPartCacheItem( string assetId, Part asset, ConcretePartId graphId ) : base( assetId, asset, graphId ) { }
	}
}
