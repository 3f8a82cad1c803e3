/*
 * Shows a titled dialog with one OK button and a description chosen by error kind. The dialog host
 * builds OkOnlyDialogTransform from the view model's DialogTemplate. The OK handler casts
 * BindingContext to ViewModel and calls Dismiss, which invokes DismissHandler only if one is set.
 */
using MilaBex.Studio.Dialog.View;
using MilaBex.UI.Messages;
using Xamarin.Forms;
using MilaBex.UI;

namespace MilaBex.Studio.AccessoryEditor.Dialogs.OkOnlyDialog
{
    public partial class OkOnlyDialogTransform : TitledClosableDialogTransform
    {
        public OkOnlyDialogTransform()
        {
            InitializeComponent();
        }

        private void OnClickOKButton()
        {
            ((ViewModel) BindingContext).Dismiss();
        }
    }

    public class ViewModel : Dialog.ViewModel.DialogViewModelBase
    {
        private readonly ErrorType _errorType;

        public string Description
        {
            // Limit maps to the accessory-limit text. Every other value falls to the
            // unknown-accessory text, which ErrorType's single member leaves for values cast from
            // integers.
            get => _errorType switch
            {
                ErrorType.Limit => Messages.Current.ExportDialogController.AccessoryLimitDescription,

                _ => Messages.Current.ExportDialogController.AccessoryUnknown
            };
        }

        public override DataTemplate DialogTemplate { get; } =
            new DataTemplate(typeof(OkOnlyDialogTransform));

        public ViewModel(BindableResources resources, string titleMessage, ErrorType errorType) : base(resources)
        {
            ShowCloseButtonIfAvailable = true;
            _errorType = errorType;

            // Only Limit replaces the title; any other kind keeps whatever Title the base class
            // provides.
            if (_errorType == ErrorType.Limit)
            {
                Title = titleMessage;
            }
        }

        public void Dismiss()
        {
            DismissHandler?.Invoke();
        }

        public enum ErrorType
        {
            Limit,
        }
    }
}
