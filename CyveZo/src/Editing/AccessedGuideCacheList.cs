/*
 * Tracks accessed guide keys: string defaults and AssociatedId<string> specifics.
 */
namespace CyveZo.Editing {
    public sealed class AccessedGuideCacheList : AccessedCacheList<string, AssociatedId<string>> {}
}
