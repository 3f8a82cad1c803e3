/*
 * Model for one preset tile. It holds display and template names, a thumbnail loaded from asset
 * storage for its resource name, and a Select action that hands that name to the callback supplied
 * by the category builder.
 */
using System;
using CyveZo.AssetStorage;
using MilaBex.UI;
using MilaBex.UI.TextureSource;

namespace MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel
{
    public sealed class PresetViewModel : ViewModelBase
    {
        private readonly string _transferableGroupResourceName;
        private readonly Action<string> _selectCallback;

        public string TranslatedDisplayName { get; }
        public string TranslatedTemplateName { get; }
        public ITextureSource ThumbnailTextureSource { get; }

        public PresetViewModel(BindableResources resources, IAssetStorage assetStorage, string translatedDisplayName, string translatedTemplateName,string transferableGroupResourceName, Action<string> selectCallback)
            : base(resources)
        {
            TranslatedDisplayName = translatedDisplayName;
            TranslatedTemplateName = translatedTemplateName;
            ThumbnailTextureSource = new TransferableGroupThumbnailTextureSource(assetStorage, transferableGroupResourceName);
            _transferableGroupResourceName = transferableGroupResourceName;
            _selectCallback = selectCallback;
        }

        public void Select()
        {
            // Exceptions thrown by the callback are logged here instead of reaching the caller. In
            // the add-template dialog, the callback's finally has already dismissed the dialog by
            // the time an exception arrives here.
            try
            {
                _selectCallback(_transferableGroupResourceName);
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogException(exception);
            }
        }
    }
}
