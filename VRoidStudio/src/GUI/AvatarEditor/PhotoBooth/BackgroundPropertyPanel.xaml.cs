/*
 * Code-behind whose two handlers forward to PhotoBoothViewModel. Both require the BindingContext
 * to be one, since the as-cast otherwise yields null.
 */
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class BackgroundPropertyPanel : Mux.Markup.RectTransform
    {
        public BackgroundPropertyPanel()
        {
            InitializeComponent();
        }

        void OnChangeBackground() => (BindingContext as PhotoBoothViewModel).ChangeBackgroundImage();

        void OnRemoveBackgroundImage() => (BindingContext as PhotoBoothViewModel).RemoveBackgroundImage();
    }
}
