/*
 * Tracks accessed skeleton keys: string defaults and AssociatedId<string> specifics.
 */
namespace CyveZo.Editing {
    public sealed class AccessedSkeletonCacheList : AccessedCacheList<string, AssociatedId<string>> {}
}
