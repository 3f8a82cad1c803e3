/*
 * Tracks accessed additional skeleton cache keys; both key kinds are strings.
 */
namespace CyveZo.Editing {
    public sealed class AccessedAdditionalSkeletonCacheList : AccessedCacheList<string, string> {}
}
