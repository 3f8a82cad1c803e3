using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    internal sealed partial class TextureEditorPanel : Panel
    {
        public TextureEditorPanel()
        {
            InitializeComponent();
        }
    }
}
