/*
 * View model for the export-failed dialog; it stores the error type given at construction, uses it
 * to choose the description text and to decide whether the caller's title is applied, and closes
 * through the dialog's dismiss handler.
 */
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.UI;
using MilaBex.Studio.PhotoBooth.Dialogs.ExportFailedDialog;
using MilaBex.UI.Messages;
using Xamarin.Forms;

namespace MilaBex.Studio.PhotoBooth.Dialogs.ExportFailedDialog
{
    public class ViewModel : DialogViewModelBase
    {
        public enum ErrorType
        {
            IO,
            Unknown,
            Exception,
        }

        public string Description
        {
            get
            {
                // Only IO has its own text; Unknown and Exception both fall through to the
                // unknown-error message.
                switch (_errorType)
                {
                    case ErrorType.IO:
                        return Messages.Current.ExportDialogController.ExportFailedAlertIODescription;
                    default:
                        // エラーの種類が渡されないのは不正な実装なので、Unknownを表示する
                        return Messages.Current.ExportDialogController.ExportFailedAlertUnknown;
                }
            }
        }

        private readonly ErrorType _errorType;

        /// <summary>
        /// The dialog view is created from ExportFailedDialogTransform, which calls Dismiss from
        /// its OK button.
        /// </summary>
        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(ExportFailedDialogTransform));

        public ViewModel(BindableResources resources, string titleMessage, ErrorType errorType) : base(resources)
        {
            ShowCloseButtonIfAvailable = true;
            _errorType = errorType;
            if (_errorType == ErrorType.IO)
            {
                // IO エラーの時だけ title を変える
                Title = titleMessage;
            }
        }

        public void Dismiss()
        {
            DismissHandler?.Invoke();
        }
    }
}
