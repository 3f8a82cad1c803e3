/*
 * Tracks accessed bone group keys: string defaults and AssociatedId<string> specifics.
 */
namespace CyveZo.Editing {
    public sealed class AccessedBoneGroupCacheList : AccessedCacheList<string, AssociatedId<string>> {}
}
