/*
 * Tracks accessed image keys, specific ones typed by ImageType plus id.
 */
using CyveZo.Common.SpecificTypes;
namespace CyveZo.Editing {
    public sealed class AccessedImageCacheList : AccessedCacheList<string, AssociatedTypedId<ImageType, string>> {}
}
