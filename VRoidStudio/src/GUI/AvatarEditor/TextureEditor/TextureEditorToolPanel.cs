/*
 * Scrollable tool panel whose constructor only loads its XAML layout through InitializeComponent.
 */
using VRoidStudio.GUI.UserControls;
using VRoidStudio.UICulture;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor {
    sealed partial class TextureEditorToolPanel : ScrollRect {
        public TextureEditorToolPanel() {
            InitializeComponent();
        }
    }
}
