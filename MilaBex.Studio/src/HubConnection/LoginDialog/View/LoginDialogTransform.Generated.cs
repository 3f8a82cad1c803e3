 /*
  * Code-behind for the login dialog view: the two click methods pass button presses to the
  * LoginDialogViewModel in BindingContext, and __InitComponentRuntime loads the view's markup.
  * Each static Get method walks a property path from the view model, checking every link for null,
  * and returns (value, true) only when the path resolves. Its numbered handlers return that path's
  * intermediate objects by depth, without the null checks.
  */
 using UnityEngine;
 using Xamarin.Forms;
 using Xamarin.Forms.Xaml;
 using Xamarin.Forms.Xaml.Internals;
 using MilaBex.UI;
 using MilaBex.UI.Messages;
 using MilaBex.Studio.HubConnection.LoginDialog.ViewModel;
 using MilaBex.Studio.Dialog.View;

namespace MilaBex.Studio.HubConnection.LoginDialog.View
{
    public partial class LoginDialogTransform : TitledClosableDialogTransform
    {
        /// <summary>
        /// The cast throws unless BindingContext is a LoginDialogViewModel.
        /// </summary>
        public void OnClickLoginButton()
        {
            ((LoginDialogViewModel)BindingContext).Login();
        }
     
        /// <summary>
        /// Like OnClickLoginButton, this casts BindingContext: a different bound type throws
        /// InvalidCastException, and an empty BindingContext casts to null, so the Cancel call
        /// throws NullReferenceException.
        /// </summary>
        public void OnClickCancelButton()
        {
            ((LoginDialogViewModel)BindingContext).Cancel();
        }
     

        /// <summary>
        /// Builds the view from its markup at run time rather than from precompiled code.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private void __InitComponentRuntime()
        {
          // The class is named with typeof instead of GetType(), so a subclass instance still
          // loads this class's markup.
          Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MilaBex.Studio.HubConnection.LoginDialog.View.LoginDialogTransform));
          
        }

        /// <summary>
        /// Message has no Messages path of its own; the view model picked the text in its
        /// constructor.
        /// </summary>
        private static (string, bool) GetMessage(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { if((object)viewModel is null) return default((string, bool)); var message = viewModel.Message; return((string, bool))(message, true); }

        /// <summary>
        /// Message sits directly on the view model, so the view model is the only object in its
        /// path and this is its sole handler.
        /// </summary>
        private static object MessageHandler0(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { return viewModel; }

        /// <summary>
        /// With a view model whose ColorSet is null, the second check returns (default Color,
        /// false): all four components are 0 and the flag is off.
        /// </summary>
        private static (global::UnityEngine.Color, bool) GetTextColor(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { if((object)viewModel is null) return default((global::UnityEngine.Color, bool)); var colorSet = viewModel.ColorSet; if((object)colorSet is null) return  default((global::UnityEngine.Color, bool)); return((global::UnityEngine.Color, bool))(colorSet.TextMediumEmphasis, true); }

        /// <summary>
        /// Depth 0 of the TextColor path; the view model is returned without being dereferenced, so
        /// null passes through.
        /// </summary>
        private static object TextColorHandler0(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { return viewModel; }

        /// <summary>
        /// Depth 1 has no null check, unlike GetTextColor, so a null view model throws
        /// NullReferenceException here.
        /// </summary>
        private static object TextColorHandler1(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { return viewModel.ColorSet; }

        /// <summary>
        /// Returns (null, false) when Resources is null, so the label keeps its default font.
        /// </summary>
        private static (global::UnityEngine.Font, bool) GetRegularFont(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { if((object)viewModel is null) return default((global::UnityEngine.Font, bool)); var resources = viewModel.Resources; if((object)resources is null) return  default((global::UnityEngine.Font, bool)); return((global::UnityEngine.Font, bool))(resources.RegularFont, true); }

        private static object RegularFontHandler0(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { return viewModel; }

        /// <summary>
        /// Depth 1 of the RegularFont path; the Font leaf itself gets no handler.
        /// </summary>
        private static object RegularFontHandler1(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { return viewModel.Resources; }

        /// <summary>
        /// Only the view model is checked, so a null LoginButtonTitle still returns (null, true)
        /// and reports success.
        /// </summary>
        private static (string, bool) GetLoginButtonTitle(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { if((object)viewModel is null) return default((string, bool)); var loginButtonTitle = viewModel.LoginButtonTitle; return((string, bool))(loginButtonTitle, true); }

        private static object LoginButtonTitleHandler0(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { return viewModel; }

        /// <summary>
        /// Cancel text comes from the shared Common messages; any null link gives (null, false).
        /// </summary>
        private static (string, bool) GetCancelText(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { if((object)viewModel is null) return default((string, bool)); var messages = viewModel.Messages; if((object)messages is null) return  default((string, bool)); var common = messages.Common; if((object)common is null) return  default((string, bool)); var cancel = common.Cancel; return((string, bool))(cancel, true); }

        private static object CancelTextHandler0(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { return viewModel; }

        private static object CancelTextHandler1(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { return viewModel.Messages; }

        /// <summary>
        /// Needs both the view model and Messages to be non-null; in that case GetCancelText
        /// returns (null, false), but this throws.
        /// </summary>
        private static object CancelTextHandler2(global::MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel viewModel) { return viewModel.Messages.Common; }
    }
}
