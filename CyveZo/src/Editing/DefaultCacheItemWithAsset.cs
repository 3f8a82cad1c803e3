/*
 * Base for a default cache entry that holds an asset id, the asset and its graph id. Derived types
 * set all three once through the protected constructor; after that they cannot change.
 */
namespace CyveZo.Editing
{
	public abstract class DefaultCacheItemWithAsset<AssetIdType, AssetType, GraphIdType> : IDefaultCacheItem< AssetIdType >
	{
		public AssetIdType AssetId
		{
			get;
			private set; 
		}

		public AssetType Asset
		{
			get;
			private set;
		}

		public GraphIdType GraphId
		{
			get;
			private set;
		}

		private DefaultCacheItemWithAsset() { }

		protected DefaultCacheItemWithAsset( AssetIdType assetId, AssetType asset, GraphIdType graphId )
		{
			AssetId = assetId;
			Asset = asset;
			GraphId = graphId;
		}
	}
}
