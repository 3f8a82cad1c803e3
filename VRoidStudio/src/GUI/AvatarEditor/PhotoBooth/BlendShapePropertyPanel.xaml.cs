/*
 * Code-behind for another compiled XAML view on RectTransform; its constructor only loads its
 * markup.
 */
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    sealed partial class BlendShapePropertyPanel : Mux.Markup.RectTransform
    {
        public BlendShapePropertyPanel()
        {
            InitializeComponent();
        }
    }
}
