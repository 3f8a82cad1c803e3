/*
 * Tracks accessed part keys: string defaults and AssociatedId<string> specifics.
 */
namespace CyveZo.Editing {
    public sealed class AccessedPartCacheList : AccessedCacheList<string, AssociatedId<string>> {}
}
