/*
 * Body editor property panel that exposes two translated labels for binding and opens the texture
 * editor for the body skin group. When the language changes, TextPropertyChange raises change
 * notices for both labels so their bindings re-read them from the current messages.
 */
using System;
using MilaBex.Studio.EditRootScreen;
using MilaBex.UI;

namespace VRoidStudio.GUI.AvatarEditor.BodyEditor
{
    /// <summary>
    /// Property panel for <see cref="VRoid.Studio.BodyEditor.ViewModel"/>
    /// </summary>
    sealed partial class BodyPropertyPanel : MilaBex.UI.TranslatableRectTransform
    {

        protected override void TextPropertyChange()
        {
            this.OnPropertyChanged(nameof(this.Customize));
            this.OnPropertyChanged(nameof(this.EditPreset));
        }

        public String EditPreset => MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.Common.EditTexture;

        public String Customize => MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.Common.Customize;

        public BodyPropertyPanel()
        {
            this.InitializeComponent();
        }

        void OnEditPresetButtonClicked()
        {
            // The binding context must be the edit root screen's ViewModel, or this cast throws.
            var viewModel = (MilaBex.Studio.EditRootScreen.ViewModel)this.BindingContext;
            viewModel.MoveToTextureEditorScreen(
                viewModel.BodyEditor.CanBakeColorToTexture,
                viewModel.BodyEditor.MultiCustomItemSavingModel,
                "TransferableGroupType.N00.Level1.BodySkin");
        }

        void OnEndEditInputField(string message)
        {
        }
    }
}
