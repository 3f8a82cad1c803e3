 /*
  * View for the login-failed dialog on the titled, closable dialog base; its constructor only runs
  * InitializeComponent to build the compiled markup.
  */
 using UnityEngine;
 using Xamarin.Forms.Xaml;
 using MilaBex.Studio.Dialog.View;
 using MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel;

namespace MilaBex.Studio.HubConnection.LoginFailedDialog.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginFailedDialogTransform : TitledClosableDialogTransform
    {
        public LoginFailedDialogTransform()
        {
            InitializeComponent();
        }
    }
}
