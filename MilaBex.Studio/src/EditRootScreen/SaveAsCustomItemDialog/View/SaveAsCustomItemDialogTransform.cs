/*
 * View for the save-as-custom-item dialog; constructing it loads the XAML markup associated with
 * this type onto the instance.
 */
namespace MilaBex.Studio.EditRootScreen.SaveAsCustomItemDialog.View
{
    public sealed partial class SaveAsCustomItemDialogTransform : MilaBex.Studio.Dialog.View.ConfirmationDialogTransform
    {
        public SaveAsCustomItemDialogTransform()
        {
            InitializeComponent();
        }

        void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(SaveAsCustomItemDialogTransform));
        }
    }
}
