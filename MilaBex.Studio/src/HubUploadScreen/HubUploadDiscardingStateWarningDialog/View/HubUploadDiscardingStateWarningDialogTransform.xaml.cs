/*
 * Code-behind for the dialog warning that the upload state will be discarded; its exit and cancel
 * handlers forward to the view model.
 */
using Xamarin.Forms.Xaml;
using MilaBex.Studio.Dialog.View;
using MilaBex.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel;
using MilaBex.UI;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.View
{
    public partial class HubUploadDiscardingStateWarningDialogTransform : TitledClosableDialogTransform
    {
        public HubUploadDiscardingStateWarningDialogTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This assumes BindingContext holds that view model; any other value makes the cast throw.
        /// </summary>
        private void OnClickExitButton()
        {
            ((HubUploadDiscardingStateWarningDialogViewModel) BindingContext).Exit();
        }

        private void OnClickCancelButton()
        {
            ((HubUploadDiscardingStateWarningDialogViewModel) BindingContext).Cancel();
        }
    }
}
