/*
 * View for the custom-item import dialog; constructing it loads the XAML markup associated with
 * this type onto the instance.
 */
namespace MilaBex.Studio.EditRootScreen.ImportCustomItemDialog.View
{
    public sealed partial class ImportCustomItemDialogTransform : MilaBex.Studio.Dialog.View.ConfirmationDialogTransform
    {
        public ImportCustomItemDialogTransform()
        {
            InitializeComponent();
        }

        void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ImportCustomItemDialogTransform));
        }
    }
}
