using Xamarin.Forms.Xaml;

using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.ClothingEditor
{
    public sealed partial class ClothingEditorPanel : Panel
    {
        public ClothingEditorPanel()
        {
            InitializeComponent();
        }
    }
}
