/*
 * Lists four caching modes; NoCaching is 0, so it is the value of an unset CacheType.
 */
namespace CyveZo.AssetStorage
{
    public enum CacheType
    {
        NoCaching = 0,
        Temporary = 1,
        Persistent = 2,
        Session = 3,
    }
}
