/*
 * Code-behind for one clickable character option; a click is forwarded to the bound option view
 * model, whose OnClick the selection dialog subscribes to.
 */
using Mux.Markup;
using VRoidStudio.PhotoBooth.Upload.HubCharacterSelectionDialog.ViewModel;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.PhotoBooth.Upload.HubCharacterSelectionDialog.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class HubCharacterSelectionOptionTransform : RectTransform
    {
        public HubCharacterSelectionOptionTransform() => InitializeComponent();

        /// <summary>
        /// The cast requires the binding context to be a HubCharacterSelectionOptionViewModel.
        /// </summary>
        private void OnClick()
        {
            ((HubCharacterSelectionOptionViewModel) BindingContext).OnClick();
        }
    }
}
