/*
 * Code-behind for the retry dialog. Both button handlers cast BindingContext to
 * RequestRetryDialogViewModel and forward the click, so any other binding context throws on click.
 */
using MilaBex.Studio.Dialog.View;
using MilaBex.Studio.HubConnection.RequestRetryDialog.ViewModel;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.HubConnection.RequestRetryDialog.View
{
    public partial class RequestRetryDialogTransform : TitledClosableDialogTransform
    {
        public RequestRetryDialogTransform() => InitializeComponent();

        public void OnClickRetryButton() => ((RequestRetryDialogViewModel)BindingContext).Retry();

        public void OnClickCancelButton() => ((RequestRetryDialogViewModel)BindingContext).Cancel();
    }
}
