/*
 * Backs the face editor's property panel: exposes localized button labels, re-announces them when
 * text changes, and sends the edit-preset click to the view model.
 */
using Xamarin.Forms.Xaml;

using Mux.Markup;
using MilaBex.UI;
using MilaBex.Studio.EditRootScreen;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.ExpressionParameter;
using MilaBex.UI.Messages;

namespace VRoidStudio.GUI.AvatarEditor.FaceEditor
{
    public sealed partial class FacePropertyPanel : TranslatableRectTransform
    {
        /// <summary>
        /// Both labels are recomputed from Messages.Current on every read, so raising these
        /// notifications makes bound controls pick up the new text.
        /// </summary>
        protected override void TextPropertyChange()
        {
            OnPropertyChanged(nameof(Customize));
            OnPropertyChanged(nameof(EditPreset));
        }

        public string EditPreset => Messages.Current.GUI.AvatarEditor.Common.EditTexture;
        public string Customize => Messages.Current.GUI.AvatarEditor.Common.Customize;

        public FacePropertyPanel()
        {
            InitializeComponent();
        }

        private void OnEditPresetButtonClicked()
        {
            // The cast requires BindingContext to be a ViewModel; any other type throws here.
            var vm = (ViewModel)BindingContext;
            vm.MoveToTextureEditorScreen(
                vm.FaceEditor.CanBakeColorToTexture,
                vm.FaceEditor.MultiCustomItemSavingModel,
                vm.FaceEditor.PresetsSelector.SelectedCategory?.TransferableGroupType);
        }
        
        private void OnUpdateCustomItemButtonClicked()
        {
        }
    }
}
