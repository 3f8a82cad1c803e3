/*
 * Tracks accessed material keys: string defaults and AssociatedId<string> specifics.
 */
namespace CyveZo.Editing {
    public sealed class AccessedMaterialCacheList : AccessedCacheList<string, AssociatedId<string>> {}
}
