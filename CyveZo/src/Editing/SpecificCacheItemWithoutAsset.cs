/*
 * Base for specific cache items that carry only an id and a graph id, set once by the protected
 * constructor. The private parameterless constructor forces subclasses through it.
 */
namespace CyveZo.Editing
{
    public abstract class SpecificCacheItemWithoutAsset<SpecificIdType, GraphIdType> : ISpecificCacheItem<SpecificIdType>
    {
        public SpecificIdType SpecificId { get; private set; }
        public GraphIdType GraphId { get; private set; }

        private SpecificCacheItemWithoutAsset()
        {
        }

        protected SpecificCacheItemWithoutAsset(SpecificIdType specificId, GraphIdType graphId)
        {
            this.SpecificId = specificId;
            this.GraphId = graphId;
        }
    }
}
