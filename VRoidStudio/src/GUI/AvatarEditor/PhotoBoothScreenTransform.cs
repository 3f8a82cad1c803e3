/*
 * Screen view that builds its content with InitializeComponent, and whose back-button handler pops
 * the current screen through the bound view model.
 */
using Mux.Markup;
using MilaBex.Studio;
using MilaBex.Studio.PhotoBoothScreen;


namespace VRoidStudio.GUI.AvatarEditor
{
    public sealed partial class PhotoBoothScreenTransform : RectTransform
    {
        public PhotoBoothScreenTransform()
        {
            InitializeComponent();
        }

        private void OnClickBackButton()
        {
            ((ScreenWithCurrentFileViewModelBase) BindingContext).PopScreen();
        }
    }
}
