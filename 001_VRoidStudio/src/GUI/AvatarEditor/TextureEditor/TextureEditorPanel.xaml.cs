using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class TextureEditorPanel : Panel
    {
        public TextureEditorPanel()
        {
            InitializeComponent();
        }
    }
}
