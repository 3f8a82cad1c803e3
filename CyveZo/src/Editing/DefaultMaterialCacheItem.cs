/*
 * Cache entry for a material, keyed by a string asset id. The alias fixes Material to the one in
 * the asset types namespace.
 */
using CyveZo.ModelGraph;
using CyveZo.Common.AssetTypes;
using Material = CyveZo.Common.AssetTypes.Material;

namespace CyveZo.Editing
{
	public sealed class DefaultMaterialCacheItem : DefaultCacheItemWithAsset< string, Material, MaterialId >
	{
		public DefaultMaterialCacheItem( string assetId, Material asset, MaterialId graphId ) : base( assetId, asset, graphId ) { }
	}
}
