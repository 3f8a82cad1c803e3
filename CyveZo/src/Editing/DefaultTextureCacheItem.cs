/*
 * Cache entry for a texture: a string asset id and its graph id, with no asset object.
 */
using CyveZo.ModelGraph;

namespace CyveZo.Editing
{
	public sealed class DefaultTextureCacheItem : DefaultCacheItemWithoutAsset< string, ConcreteTextureId >
	{
		public DefaultTextureCacheItem( string assetId, ConcreteTextureId graphId ) : base( assetId, graphId ) { }
	}
}
