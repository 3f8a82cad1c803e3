 /*
  * Builds the version-update dialog view; unlike the login dialog views it derives directly from a
  * markup RectTransform, and its constructor only calls InitializeComponent.
  */
 using UnityEngine;
 using Xamarin.Forms.Xaml;
 using MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel;

namespace MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MinimumSupportedVersionUpdatedDialogTransform : Mux.Markup.RectTransform
    {
        public MinimumSupportedVersionUpdatedDialogTransform()
        {
            InitializeComponent();
        }
    }
}
