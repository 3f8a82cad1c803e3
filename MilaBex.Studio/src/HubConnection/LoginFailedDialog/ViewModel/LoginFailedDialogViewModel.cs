 /*
  * View model for the login-failure notice: it takes its title from the main view's login-failure
  * messages and offers Dismiss, which invokes DismissHandler only if one is set.
  */
 using UnityEngine;
 using Xamarin.Forms;
 using MilaBex.Studio.Dialog.ViewModel;
 using MilaBex.UI;

namespace MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel
{
    public class LoginFailedDialogViewModel : DialogViewModelBase
    {
        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(View.LoginFailedDialogTransform));

        public LoginFailedDialogViewModel(BindableResources resources) : base(resources)
        {
            Title = Messages.Main.View.MainTransform.LoginFailureMessage.Title;
        }

        public void Dismiss()
        {
            DismissHandler?.Invoke();
        }
    }
}
