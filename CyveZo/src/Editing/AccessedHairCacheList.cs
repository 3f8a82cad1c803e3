/*
 * Tracks accessed hair keys: string defaults and AssociatedId<string> specifics.
 */
namespace CyveZo.Editing {
    public sealed class AccessedHairCacheList : AccessedCacheList<string, AssociatedId<string>> {}
}
