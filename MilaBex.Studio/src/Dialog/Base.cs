/*
 * Holds the data for one confirmation-dialog button: its label, its style and a callback that
 * receives the dialog view model. Also provides a Unity base class that opens a dialog by
 * activating its GameObject and closes it by raising OnDialogClose before deactivating.
 */
namespace MilaBex.Studio.Dialog
{
    public sealed class ConfirmationAction
    {
        public System.Action<MilaBex.Studio.Dialog.ViewModel.ConfirmationDialogViewModelBase> Callback { get; set; }
        public string TranslatedText { get; set; } = "";
        public MilaBex.Studio.Dialog.ViewModel.ConfirmationActionViewModel.ConfirmationDialogButtonType ButtonType { get; set; } = MilaBex.Studio.Dialog.ViewModel.ConfirmationActionViewModel.ConfirmationDialogButtonType.Default;
    }

    abstract class DialogController : UnityEngine.MonoBehaviour
    {
        public delegate void OnDialogCloseHandler();
        public event OnDialogCloseHandler OnDialogClose;

        public virtual void OpenDialog()
        {
            this.gameObject.SetActive(true);
        }

        public virtual void CloseDialog()
        {
            // Subscribers run while the GameObject is still active, before SetActive(false) hides
            // it.
            this.OnDialogClose?.Invoke();
            this.gameObject.SetActive(false);
        }
    }
}
