 /*
  * View model for the prompt shown before signing in to the hub, which picks its text from the
  * reLogin and modelEditing flags. Login closes the dialog and then hands onContinue to the hub
  * connection's Login. Cancel only closes it, so onContinue is never passed on.
  */
 using System;
 using UnityEngine;
 using Xamarin.Forms;
 using MilaBex.Studio.Dialog.ViewModel;
 using MilaBex.UI;

namespace MilaBex.Studio.HubConnection.LoginDialog.ViewModel
{
    public class LoginDialogViewModel : DialogViewModelBase
    {
        private readonly IHubConnection _hubConnection;
        private readonly Action _onContinue;

        public string Message { get; }

        public string LoginButtonTitle { get; }

        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(View.LoginDialogTransform));

        public LoginDialogViewModel(
            BindableResources resources,
            IHubConnection hubConnection,
            bool reLogin,
            bool modelEditing,
            Action onContinue
        ) : base(resources)
        {
            _hubConnection = hubConnection;
            _onContinue = onContinue;

            LoginButtonTitle = Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel.Login;
            // A first login sets both Title and the login message. A re-login keeps the base Title
            // and chooses its message by modelEditing: for example, reLogin=true with
            // modelEditing=true gives ModelEditingReLoginMessage. When reLogin is false,
            // modelEditing is ignored.
            if (!reLogin)
            {
                Title = Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel.LoginTitle;
                Message = Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel.LoginMessage;
            }
            else if (modelEditing)
            {
                Message = Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel.ModelEditingReLoginMessage;
            }
            else
            {
                Message = Messages.V1.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel.ReLoginMessage;
            }
        }

        public void Login()
        {
            // Dismissal comes before the hub login, so this dialog is already closing when the
            // login flow starts.
            DismissHandler?.Invoke();
            _hubConnection.Login(_onContinue);
        }

        public void Cancel()
        {
            DismissHandler?.Invoke();
        }
    }
}
