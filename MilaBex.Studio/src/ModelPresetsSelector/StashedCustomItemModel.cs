/*
 * Wraps already-loaded stashed custom item contents as a custom item model. It exposes the root
 * group's resource name and revision from the metadata, and LoadCustomItemContents returns the
 * same contents object it was built with.
 */
using CyveZo.Common.Container;
using MilaBex.Studio.Saving;
using MilaBex.UI.TextureSource;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class StashedCustomItemModel : BaseCustomItemModel
    {
        private readonly V1CustomItemContents<VRoidCustomItemFileMetaData> _contents;

        public string ResourceName => _contents.customItemMetaData.rootTransferableGroupResourceName;
        public string Revision => _contents.customItemMetaData.rootTransferableGroupRevision;

        public StashedCustomItemModel(V1CustomItemContents<VRoidCustomItemFileMetaData> contents) : base(
            contents.encodedThumbnail == null ? null : new EncodedThumbnailTextureSource(contents.encodedThumbnail))
        {
            _contents = contents;
        }

        public V1CustomItemContents<VRoidCustomItemFileMetaData> LoadCustomItemContents()
        {
            return _contents;
        }
    }
}
