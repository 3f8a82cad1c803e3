/*
 * Base for a default cache entry that holds only an asset id and a graph id. Derived types set
 * both once through the protected constructor.
 */
namespace CyveZo.Editing
{
	public abstract class DefaultCacheItemWithoutAsset<AssetIdType, GraphIdType> : IDefaultCacheItem< AssetIdType >
	{
		public AssetIdType AssetId
		{
			get;
			private set; 
		}

		public GraphIdType GraphId
		{
			get;
			private set;
		}

		private DefaultCacheItemWithoutAsset() { }

		protected DefaultCacheItemWithoutAsset( AssetIdType assetId, GraphIdType graphId )
		{
			AssetId = assetId;
			GraphId = graphId;
		}
	}
}
