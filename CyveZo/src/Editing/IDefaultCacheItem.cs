namespace CyveZo.Editing
{
    /// <summary>
    /// A node cache entry built from a shared asset, keyed by the asset id.
    /// </summary>
    public interface IDefaultCacheItem<AssetIdType>
    {
        AssetIdType AssetId { get; }
    }
}
