/*
 * A confirmation dialog with two buttons, start texture editing and cancel, plus a bindable
 * do-not-show-again value. The confirm button hands this same view model back to the caller, typed
 * as ApplyColorDialogViewModel, so the caller can read DoNotShowThisMessageAgain. Either button
 * then dismisses the dialog, after which the provider runs the dismiss callback.
 */
namespace MilaBex.Studio.EditRootScreen.ApplyColorDialog.ViewModel
{
    public sealed class ApplyColorDialogViewModel : MilaBex.Studio.Dialog.ViewModel.ConfirmationDialogViewModelBase
    {
        /// <summary>
        /// Bound two-way by the view; the value is only meaningful to the caller when it is read
        /// inside the confirmation callback.
        /// </summary>
        private bool _doNotShowThisMessageAgain = false;
        public bool DoNotShowThisMessageAgain
        {
            get { return _doNotShowThisMessageAgain; }
            set
            {
                _doNotShowThisMessageAgain = value;
                OnPropertyChanged(nameof(DoNotShowThisMessageAgain));
            }
        }

        public override Xamarin.Forms.DataTemplate DialogTemplate { get; } = new Xamarin.Forms.DataTemplate(typeof(MilaBex.Studio.EditRootScreen.ApplyColorDialog.View.ApplyColorDialogTransform));

        public ApplyColorDialogViewModel(
            MilaBex.UI.BindableResources resources,
            System.Action<ApplyColorDialogViewModel> confirmationCallback,
            System.Action dismissCallback) : base(
                resources,
                new[]
                {
                    new MilaBex.Studio.Dialog.ConfirmationAction
                    {
                        // The cast holds because the action view model passes the dialog it
                        // belongs to, which is this instance. The cancel button has no callback,
                        // so pressing it only dismisses the dialog.
                        TranslatedText = MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ApplyColorDialog.StartTextureEdit,
                        Callback = (confirmationDialogViewModelBase) => confirmationCallback.Invoke((ApplyColorDialogViewModel)confirmationDialogViewModelBase),
                        ButtonType = MilaBex.Studio.Dialog.ViewModel.ConfirmationActionViewModel.ConfirmationDialogButtonType.Primitive,
                    },
                    new MilaBex.Studio.Dialog.ConfirmationAction
                    {
                        TranslatedText = MilaBex.UI.Messages.Messages.Current.Common.Cancel,
                        Callback = null
                    }
                })
        {
            Title = MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ApplyColorDialog.Title;
            // Runs whenever the provider removes this dialog, whichever button was pressed and
            // also when another dialog replaces it.
            DismissCallback = dismissCallback;
        }
    }
}
