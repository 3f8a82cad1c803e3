 /*
  * Code-behind for the login-failure dialog: OnClickOKButton turns the OK press into Dismiss on
  * the LoginFailedDialogViewModel in BindingContext, and __InitComponentRuntime loads the view's
  * markup. The static Get methods feed three bindings: text colour, description and OK label. Each
  * walks its property path with a null check on every link and returns (value, true) only when the
  * whole path resolves. The numbered handlers beside each getter return the same path's
  * intermediate objects in order of depth, with no null checks.
  */
 using UnityEngine;
 using Xamarin.Forms;
 using Xamarin.Forms.Xaml;
 using Xamarin.Forms.Xaml.Internals;
 using MilaBex.UI;
 using MilaBex.UI.Messages;
 using System.ComponentModel;
 using MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel;
 using MilaBex.Studio.Dialog.View;

namespace MilaBex.Studio.HubConnection.LoginFailedDialog.View
{
    public partial class LoginFailedDialogTransform : TitledClosableDialogTransform
    {
        /// <summary>
        /// The cast throws unless BindingContext is a LoginFailedDialogViewModel.
        /// </summary>
        private void OnClickOKButton()
        {
            ((LoginFailedDialogViewModel)BindingContext).Dismiss();
        }
     

        /// <summary>
        /// Builds the view from its markup when called; the getters and handlers below serve the
        /// bindings declared there.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private void __InitComponentRuntime()
        {
          // Passing typeof of this class rather than GetType() keeps a subclass instance on this
          // class's markup.
          Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MilaBex.Studio.HubConnection.LoginFailedDialog.View.LoginFailedDialogTransform));
          
        }

        /// <summary>
        /// Returns (default, false) when the view model or its ColorSet is null, so the binding
        /// keeps its default colour.
        /// </summary>
        private static (global::UnityEngine.Color, bool) GetTextColor(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { if((object)viewModel is null) return default((global::UnityEngine.Color, bool)); var colorSet = viewModel.ColorSet; if((object)colorSet is null) return  default((global::UnityEngine.Color, bool)); return((global::UnityEngine.Color, bool))(colorSet.TextMediumEmphasis, true); }

        /// <summary>
        /// Depth 0 of the TextColor path, the view model itself, returned even when null.
        /// </summary>
        private static object TextColorHandler0(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel; }

        /// <summary>
        /// Depth 1 dereferences the view model directly, so a null view model throws
        /// NullReferenceException here, whereas GetTextColor returns (default, false).
        /// </summary>
        private static object TextColorHandler1(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel.ColorSet; }

        /// <summary>
        /// Reads the description from the same message entry whose title the view model used; any
        /// null link gives (null, false).
        /// </summary>
        private static (string, bool) GetDescription(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { if((object)viewModel is null) return default((string, bool)); var messages = viewModel.Messages; if((object)messages is null) return  default((string, bool)); var main = messages.Main; if((object)main is null) return  default((string, bool)); var view = main.View; if((object)view is null) return  default((string, bool)); var mainTransform = view.MainTransform; if((object)mainTransform is null) return  default((string, bool)); var loginFailureMessage = mainTransform.LoginFailureMessage; if((object)loginFailureMessage is null) return  default((string, bool)); var description = loginFailureMessage.Description; return((string, bool))(description, true); }

        /// <summary>
        /// Handlers 0 to 5 return each link of the Description path in order for change tracking.
        /// </summary>
        private static object DescriptionHandler0(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel; }

        /// <summary>
        /// Depth 1 needs a non-null view model.
        /// </summary>
        private static object DescriptionHandler1(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel.Messages; }

        /// <summary>
        /// Depth 2 also needs Messages to be non-null.
        /// </summary>
        private static object DescriptionHandler2(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel.Messages.Main; }

        /// <summary>
        /// Depth 3 needs Messages and Main to be non-null.
        /// </summary>
        private static object DescriptionHandler3(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel.Messages.Main.View; }

        /// <summary>
        /// Depth 4 needs every link up to View to be non-null before MainTransform can be read.
        /// </summary>
        private static object DescriptionHandler4(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel.Messages.Main.View.MainTransform; }

        /// <summary>
        /// The deepest handler stops at LoginFailureMessage; the Description string is the leaf and
        /// gets no handler. If MainTransform is null this throws, while GetDescription returns
        /// (null, false).
        /// </summary>
        private static object DescriptionHandler5(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel.Messages.Main.View.MainTransform.LoginFailureMessage; }

        /// <summary>
        /// The OK label comes from the shared Common messages, not from a dialog-specific entry.
        /// </summary>
        private static (string, bool) GetOKText(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { if((object)viewModel is null) return default((string, bool)); var messages = viewModel.Messages; if((object)messages is null) return  default((string, bool)); var common = messages.Common; if((object)common is null) return  default((string, bool)); var ok = common.OK; return((string, bool))(ok, true); }

        /// <summary>
        /// Handlers 0 to 2 track the view model, Messages and Common in turn.
        /// </summary>
        private static object OKTextHandler0(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel; }

        /// <summary>
        /// Depth 1 of the OK label path requires a non-null view model.
        /// </summary>
        private static object OKTextHandler1(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel.Messages; }

        /// <summary>
        /// Depth 2 reads Common with no check on Messages. So a null Messages throws here, while
        /// GetOKText yields (null, false) for it.
        /// </summary>
        private static object OKTextHandler2(global::MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel.LoginFailedDialogViewModel viewModel) { return viewModel.Messages.Common; }
    }
}
