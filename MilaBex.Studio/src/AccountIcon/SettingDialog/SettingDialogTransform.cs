/*
 * Declares the setting dialog view on the titled closable dialog base; its constructor only calls
 * InitializeComponent.
 */
namespace MilaBex.Studio.AccountIcon.SettingDialog
{
    public partial class SettingDialogTransform : Dialog.View.TitledClosableDialogTransform
    {
        public SettingDialogTransform()
        {
            InitializeComponent();
        }
    }
}
