/*
 * Base for specific cache items that carry an id, an asset and a graph id, all set once by the
 * protected constructor. The private parameterless constructor makes every derived type supply all
 * three.
 */
namespace CyveZo.Editing
{
    public abstract class SpecificCacheItemWithAsset<SpecificIdType, AssetType, GraphIdType> : ISpecificCacheItem<SpecificIdType>
    {
        public SpecificIdType SpecificId { get; private set; }
        public AssetType Asset { get; private set; }
        public GraphIdType GraphId { get; private set; }

        private SpecificCacheItemWithAsset()
        {
        }

        protected SpecificCacheItemWithAsset(SpecificIdType specificId, AssetType asset, GraphIdType graphId)
        {
            this.SpecificId = specificId;
            this.Asset = asset;
            this.GraphId = graphId;
        }
    }
}
