/*
 * Backs a layer panel that shows a localized add-pattern label and, on click, adds a template for
 * the selected group type.
 */
using MilaBex.UI;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class TextureEditorLayerPanel : TranslatableRectTransform
    {
        /// <summary>
        /// Raising a change for AddPattern makes bindings re-read the label from the current
        /// messages after a language switch.
        /// </summary>
        protected override void TextPropertyChange() =>
            OnPropertyChanged(nameof(AddPattern));

        public string AddPattern => MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditor.TextureEditorLayerPanel.AddPattern;

        public TextureEditorLayerPanel()
        {
            InitializeComponent();
        }

        private void OnClickAddTemplate()
        {
            var viewModel = ((MilaBex.Studio.TextureEditorScreen.ViewModel)BindingContext).TextureEditor;
            
            var currentGroupType = viewModel.CurrentTransferableGroupType;
            // With no group type selected, the click does nothing.
            if (currentGroupType != null)
            {
                viewModel.actionHandler.AddTemplate(currentGroupType);
            }
        }
    }
}
