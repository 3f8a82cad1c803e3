/*
 * Code-behind for the authorization code dialog. Paste fills the text field from the view model,
 * OK checks the code before handing it to the view model's Login, and Cancel is forwarded to the
 * view model. Each handler gets the view model by casting BindingContext.
 */
using System;
using MilaBex.Studio.Dialog.View;
using MilaBex.Studio.HubConnection.AuthorizationCodeInputDialog.ViewModel;
using MilaBex.UI.View;

namespace MilaBex.Studio.HubConnection.AuthorizationCodeInputDialog.View
{
    public partial class AuthorizationCodeInputDialogTransform : TitledClosableDialogTransform
    {
        public AuthorizationCodeInputDialogTransform()
        {
            InitializeComponent();
        }

        public void OnClickPaste()
        {
            // Paste has nowhere to put the code without the field, so a missing field throws.
            if (_authorizationCodeTextField is null)
            {
                throw new Exception($"{nameof(_authorizationCodeTextField)} is null");
            }

            var viewModel = (AuthorizationCodeInputDialogViewModel)BindingContext;

            _authorizationCodeTextField.Text = viewModel.ReadAuthorizationCode();
        }

        public void OnClickOK()
        {
            // A missing field counts as empty input, so OK returns without logging in and without
            // showing any message.
            var code = _authorizationCodeTextField?.Text ?? string.Empty;

            if (string.IsNullOrEmpty(code))
            {
                if (_authorizationCodeTextField != null)
                {
                    // Empty input shows the empty-code message on the field and skips Login.
                    _authorizationCodeTextField.AssertiveLabel = ((AuthorizationCodeInputDialogViewModel)BindingContext).Messages.V1.Studio.HubConnection.AuthorizationCodeInputDialog.AuthorizationCodeEmpty;
                }
                return;
            }

            var viewModel = (AuthorizationCodeInputDialogViewModel)BindingContext;

            viewModel.Login(code);
        }

        public void OnClickCancel()
        {
            var viewModel = (AuthorizationCodeInputDialogViewModel)BindingContext;

            viewModel.Cancel();
        }
    }
}
