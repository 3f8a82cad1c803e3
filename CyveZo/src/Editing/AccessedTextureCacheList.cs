/*
 * Tracks accessed texture keys: string defaults and AssociatedId<string> specifics.
 */
namespace CyveZo.Editing {
    public sealed class AccessedTextureCacheList : AccessedCacheList<string, AssociatedId<string>> {}
}
