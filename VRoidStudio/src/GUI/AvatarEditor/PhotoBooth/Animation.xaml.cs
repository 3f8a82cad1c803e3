/*
 * Code-behind for a compiled XAML view based on RectTransform; its constructor only loads the
 * markup.
 */
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    sealed partial class Animation : Mux.Markup.RectTransform
    { 
        public Animation()
        {
            InitializeComponent();
        }
    }
}
