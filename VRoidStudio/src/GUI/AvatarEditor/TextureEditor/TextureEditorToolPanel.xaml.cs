/*
 * Loads the tool panel's XAML at runtime with LoadFromXaml, called from the constructor through
 * InitializeComponent.
 */
using VRoidStudio.GUI.UserControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace VRoidStudio.GUI.AvatarEditor.TextureEditor {
    sealed partial class TextureEditorToolPanel : ScrollRect {       
        void InitializeComponent() {
            __InitComponentRuntime();
        }

        void __InitComponentRuntime() {
            this.LoadFromXaml(typeof(TextureEditorToolPanel));
        }
    }
}
