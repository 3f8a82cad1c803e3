/*
 * Tracks accessed mesh keys: string defaults and AssociatedId<string> specifics.
 */
namespace CyveZo.Editing {
    public sealed class AccessedMeshCacheList : AccessedCacheList<string, AssociatedId<string>> {}
}
