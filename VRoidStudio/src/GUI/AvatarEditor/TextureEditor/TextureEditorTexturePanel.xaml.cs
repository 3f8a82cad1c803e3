/*
 * Loads the panel's XAML at runtime with LoadFromXaml, keyed by the panel's type; the constructor
 * reaches this through InitializeComponent.
 */
using MilaBex.UI;
using VRoidStudio.GUI.UserControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace VRoidStudio.GUI.AvatarEditor.TextureEditor {
    sealed partial class TextureEditorTexturePanel : TranslatableRectTransform {
        void InitializeComponent() {
            __InitComponentRuntime();
        }

        void __InitComponentRuntime() {
            this.LoadFromXaml(typeof(TextureEditorTexturePanel));
        }
    }
}
