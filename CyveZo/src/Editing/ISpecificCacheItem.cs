namespace CyveZo.Editing
{
    /// <summary>
    /// A node cache entry built from one transferable's specific data, keyed by its specific id.
    /// </summary>
    public interface ISpecificCacheItem<SpecificIdType>
    {
        SpecificIdType SpecificId { get; }
    }
}
