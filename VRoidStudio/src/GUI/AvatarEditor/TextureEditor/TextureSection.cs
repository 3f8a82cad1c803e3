/*
 * Shows a texture section whose header text follows the current language, with two click handlers
 * that pass work to the bound TextureViewModel, one for an empty layer and one for an image as a
 * new layer.
 */
using MilaBex.Studio.TextureEditor.Texture.ViewModel;
using MilaBex.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class TextureSection : TranslatableRectTransform
    {
        /// <summary>
        /// Re-raising SectionName makes bindings read the message text again after the language
        /// changes.
        /// </summary>
        protected override void TextPropertyChange()
        {
            OnPropertyChanged(nameof(SectionName));
        }

        public string SectionName => MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditor.TextureSection.SectionName;

        public TextureSection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assumes BindingContext is a TextureViewModel; any other context makes the cast throw.
        /// </summary>
        private void OnClickAddLayer()
        {
            ((TextureViewModel)BindingContext).AddNewEmptyLayer();
        }

        /// <summary>
        /// Like OnClickAddLayer, this throws if BindingContext is not a TextureViewModel.
        /// </summary>
        private void OnClickAddImage()
        {
            ((TextureViewModel)BindingContext).LoadImageAsNewLayer();
        }
    }
}
