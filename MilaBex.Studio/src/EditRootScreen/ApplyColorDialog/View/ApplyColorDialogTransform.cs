/*
 * View for the apply-color confirmation dialog; constructing it loads the XAML markup associated
 * with this type onto the instance.
 */
namespace MilaBex.Studio.EditRootScreen.ApplyColorDialog.View
{
    public sealed partial class ApplyColorDialogTransform : MilaBex.Studio.Dialog.View.ConfirmationDialogTransform
    {
        public ApplyColorDialogTransform()
        {
            InitializeComponent();
        }

        void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ApplyColorDialogTransform));
        }
    }
}
