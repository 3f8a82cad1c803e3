/*
 * Holds a single read-only Preset string, separate from ClothingEditorViewModel.Preset, stored
 * unchanged by the constructor.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingPresetPropertyPanel
{
    public sealed class ClothingPresetPropertyPanel
    {
        public string Preset { get; }

        public ClothingPresetPropertyPanel(string Preset)
        {
            this.Preset = Preset;
        }
    }
}
