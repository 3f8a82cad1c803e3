 /*
  * Dialog view model that takes an authorization code from the user, offers the system clipboard
  * as a source, and reports the outcome through two callbacks supplied by the caller. Login passes
  * the code on and then dismisses. OnCancelled, registered as DismissCallback, calls the cancel
  * callback only when Login has not run.
  */
 using System;
 using UnityEngine;
 using Xamarin.Forms;
 using MilaBex.Studio.Dialog.ViewModel;
 using MilaBex.UI;

namespace MilaBex.Studio.HubConnection.AuthorizationCodeInputDialog.ViewModel
{
    public class AuthorizationCodeInputDialogViewModel : DialogViewModelBase
    {
        private readonly Action<string> _onLogin;
        private readonly Action _onCancelled;

        private bool _isLoginCalled;

        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(View.AuthorizationCodeInputDialogTransform));

        public AuthorizationCodeInputDialogViewModel(
            BindableResources resources,
            Action<string> onLogin,
            Action onCancelled
        ) : base(resources)
        {
            Title = Messages.V1.Studio.HubConnection.AuthorizationCodeInputDialog.Title;
            ShowCloseButtonIfAvailable = true;

            _onLogin = onLogin;
            _onCancelled = onCancelled;

            DismissCallback = OnCancelled;
        }

        public string ReadAuthorizationCode()
        {
            // Reads the system clipboard; a null buffer becomes an empty string, so callers never
            // receive null.
            return GUIUtility.systemCopyBuffer ?? "";
        }

        public void Login(string authorizationCode)
        {
            _onLogin(authorizationCode);
            // Set after the login callback and before dismissal, so an OnCancelled triggered by
            // this dismissal skips the cancel callback; if the login callback throws, the flag
            // stays false and the dialog stays open.
            _isLoginCalled = true;
            DismissHandler?.Invoke();
        }

        public void Cancel()
        {
            DismissHandler?.Invoke();
        }

        private void OnCancelled()
        {
            if (!_isLoginCalled)
            {
                _onCancelled();
            }
        }
    }
}
