/*
 * Code-behind for the character selection dialog layout, which the selection view model names as
 * its DialogTemplate; the constructor only loads the compiled XAML.
 */
using MilaBex.Studio.Dialog.View;
using VRoidStudio.PhotoBooth.Upload.HubCharacterSelectionDialog.ViewModel;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.PhotoBooth.Upload.HubCharacterSelectionDialog.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class HubCharacterSelectionDialogTransform : TitledClosableDialogTransform
    {
        public HubCharacterSelectionDialogTransform() => InitializeComponent();
    }
}
