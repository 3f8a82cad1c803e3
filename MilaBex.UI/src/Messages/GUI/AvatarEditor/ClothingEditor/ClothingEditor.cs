/*
 * Groups two string holders, a ClothingEditorViewModel and a ClothingPresetPropertyPanel, into one
 * object that cannot change; both references are stored as passed, with no null check.
 */
using MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingEditorViewModel;
using MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingPresetPropertyPanel;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor
{
    public sealed class ClothingEditor
    {
        public ClothingEditorViewModel.ClothingEditorViewModel ClothingEditorViewModel { get; }
        public ClothingPresetPropertyPanel.ClothingPresetPropertyPanel ClothingPresetPropertyPanel { get; }

        public ClothingEditor(
            ClothingEditorViewModel.ClothingEditorViewModel ClothingEditorViewModel,
            ClothingPresetPropertyPanel.ClothingPresetPropertyPanel ClothingPresetPropertyPanel)
        {
            // this. is required because each parameter shares its property's name; without it the
            // parameter would be assigned to itself and the property would stay null.
            this.ClothingEditorViewModel = ClothingEditorViewModel;
            this.ClothingPresetPropertyPanel = ClothingPresetPropertyPanel;
        }
    }
}
