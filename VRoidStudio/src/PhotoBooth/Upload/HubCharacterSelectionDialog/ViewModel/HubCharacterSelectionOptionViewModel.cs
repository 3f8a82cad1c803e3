using System;
using MilaBex.UI;
using MilaBex.UI.TextureSource;

namespace VRoidStudio.PhotoBooth.Upload.HubCharacterSelectionDialog.ViewModel
{
    /// <summary>
    /// One character in the character selection list: its id, name, thumbnail (none without a
    /// URL) and the action its row's click runs.
    /// </summary>
    public sealed class HubCharacterSelectionOptionViewModel : ViewModelBase
    {
        public string Id { get; }
        public string Name { get; }
        public ITextureSource ThumbnailTextureSource { get; }
        public Action OnClick { get; set; }

        public HubCharacterSelectionOptionViewModel(BindableResources resources, string id, string name, Uri thumbnailUrl) : base(resources)
        {
            Id = id;
            Name = name;
            ThumbnailTextureSource = thumbnailUrl == null ? null : new URLTextureSource(thumbnailUrl);
        }
    }
}
