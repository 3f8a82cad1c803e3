 /*
  * View for the login dialog on the titled, closable dialog base; its constructor only runs
  * InitializeComponent to build the compiled markup.
  */
 using UnityEngine;
 using Xamarin.Forms.Xaml;
 using MilaBex.Studio.Dialog.View;
 using MilaBex.Studio.HubConnection.LoginDialog.ViewModel;

namespace MilaBex.Studio.HubConnection.LoginDialog.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginDialogTransform : TitledClosableDialogTransform
    {
        public LoginDialogTransform()
        {
            InitializeComponent();
        }
    }
}
