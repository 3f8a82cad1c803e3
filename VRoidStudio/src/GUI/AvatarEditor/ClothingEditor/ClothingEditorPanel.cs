/*
 * Loads the clothing editor panel from its markup, then fills its left side with the tool panel
 * and its right side with the preset property panel.
 */
using Xamarin.Forms.Xaml;

using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.ClothingEditor
{
    public sealed partial class ClothingEditorPanel : Panel
    {
        public ClothingEditorPanel()
        {
            // This runs first so the markup-defined LeftPanel and RightPanel exist before children
            // are added to them.
            InitializeComponent();
            // The tools left and the properties right, as the photo booth's panel places its own.
            LeftPanel.Add(new ClothingEditorToolPanel());
            RightPanel.Add(new ClothingPresetPropertyPanel());
        }
    }
}
