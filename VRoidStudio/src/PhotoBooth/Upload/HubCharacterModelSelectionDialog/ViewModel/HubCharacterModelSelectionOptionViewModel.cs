using System;
using MilaBex.UI;
using MilaBex.UI.TextureSource;

namespace VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel
{
    /// <summary>
    /// One model in the model selection list: its name, its thumbnail (none without a URL) and
    /// the action its row's click runs.
    /// </summary>
    public sealed class HubCharacterModelSelectionOptionViewModel : ViewModelBase
    {
        public string Name { get; }
        public ITextureSource ThumbnailTextureSource { get; }
        public Action OnClick { get; set; }

        public HubCharacterModelSelectionOptionViewModel(BindableResources resources, string name, Uri thumbnailUrl) : base(resources)
        {
            Name = name;
            ThumbnailTextureSource = thumbnailUrl == null ? null : new URLTextureSource(thumbnailUrl);
        }
    }
}
