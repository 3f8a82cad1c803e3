/*
 * Dialog view model shown when the service reports the app version as too old. It uses
 * MinimumSupportedVersionUpdatedDialogTransform as its template, and Open sends the user to the
 * distribution URL.
 */
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.View;
using MilaBex.UI;
using Xamarin.Forms;

namespace MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel
{
    public class MinimumSupportedVersionUpdatedDialogViewModel : DialogViewModelBase
    {
        public override DataTemplate DialogTemplate { get; } =
            new DataTemplate(typeof(MinimumSupportedVersionUpdatedDialogTransform));

        public MinimumSupportedVersionUpdatedDialogViewModel(BindableResources resources) : base(resources)
        {
            Title = Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel.Title;
        }

        public void Open()
        {
            // Opens the page through Unity's Application.OpenURL, then closes the dialog if a
            // DismissHandler has been set.
            UnityEngine.Application.OpenURL(Messages.URL.StudioOfficialDistribution);
            DismissHandler?.Invoke();
        }
    }
}
