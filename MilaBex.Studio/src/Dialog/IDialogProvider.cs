/*
 * Displays a dialog view model, either as a dialog or as a notification.
 */
using MilaBex.Studio.Dialog.ViewModel;

namespace MilaBex.Studio.Dialog
{
    public interface IDialogProvider
    {
        void Show(DialogViewModelBase dialogViewModel);
        void ShowNotification(DialogViewModelBase dialogViewModel);
    }
}
