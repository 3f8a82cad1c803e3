 /*
  * Members of the version-update dialog view: a click handler that forwards to the view model's
  * Open, a runtime XAML loader, and static accessors for bindings. Each Get method walks a
  * property path from the view model and returns a (value, found) pair. Any null link along the
  * way yields default, which is a default Color or null paired with false. The numbered Handler
  * methods return the objects along the same paths, one per depth, starting with the view model
  * itself.
  */
 using UnityEngine;
 using Xamarin.Forms;
 using Xamarin.Forms.Xaml;
 using Xamarin.Forms.Xaml.Internals;
 using MilaBex.UI;
 using MilaBex.UI.Messages;
 using MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel;

namespace MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.View
{
    public partial class MinimumSupportedVersionUpdatedDialogTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Requires BindingContext to be a MinimumSupportedVersionUpdatedDialogViewModel. A null
        /// context or a context of another type throws here rather than being ignored.
        /// </summary>
        private void OnClickOpenButton()
        {
            ((MinimumSupportedVersionUpdatedDialogViewModel)BindingContext).Open();
        }
     

        /// <summary>
        /// Loads the XAML for this type onto the instance at runtime, so the markup must be
        /// resolvable for typeof(MinimumSupportedVersionUpdatedDialogTransform).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private void __InitComponentRuntime()
        {
          Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.View.MinimumSupportedVersionUpdatedDialogTransform));
          
        }

        /// <summary>
        /// The path is viewModel, then ColorSet, then GrayWhite. A null view model or a null
        /// ColorSet returns (default Color, false), so callers must test the flag instead of the
        /// color. Color is a struct, so the final step cannot be null.
        /// </summary>
        private static (global::UnityEngine.Color, bool) GetGrayWhiteColor(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { if((object)viewModel is null) return default((global::UnityEngine.Color, bool)); var colorSet = viewModel.ColorSet; if((object)colorSet is null) return  default((global::UnityEngine.Color, bool)); return((global::UnityEngine.Color, bool))(colorSet.GrayWhite, true); }

        /// <summary>
        /// Handler0 and Handler1 return the two objects on the GrayWhite path: the view model, then
        /// its ColorSet. Handler1 dereferences viewModel without a check, so it expects a non-null
        /// view model.
        /// </summary>
        private static object GrayWhiteColorHandler0(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel; }

        private static object GrayWhiteColorHandler1(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.ColorSet; }

        /// <summary>
        /// Same path shape as GetGrayWhiteColor, but it reads TextMediumEmphasis.
        /// GetSecondTextColor reads that same property, so both text colors always resolve to one
        /// value.
        /// </summary>
        private static (global::UnityEngine.Color, bool) GetFirstTextColor(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { if((object)viewModel is null) return default((global::UnityEngine.Color, bool)); var colorSet = viewModel.ColorSet; if((object)colorSet is null) return  default((global::UnityEngine.Color, bool)); return((global::UnityEngine.Color, bool))(colorSet.TextMediumEmphasis, true); }

        private static object FirstTextColorHandler0(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel; }

        private static object FirstTextColorHandler1(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.ColorSet; }

        /// <summary>
        /// Only the view model is checked. A null Title still comes back as (null, true), so a true
        /// flag means the path resolved, not that text is present.
        /// </summary>
        private static (string, bool) GetTitle(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { if((object)viewModel is null) return default((string, bool)); var title = viewModel.Title; return((string, bool))(title, true); }

        /// <summary>
        /// Write-back counterpart of GetTitle; with a null view model the value is dropped without
        /// throwing.
        /// </summary>
        private static void SetTitle(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel, string value) { if((object)viewModel is null) return; viewModel.Title = value; }

        /// <summary>
        /// Title needs a single handler because its path has one link, the view model.
        /// </summary>
        private static object TitleHandler0(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel; }

        /// <summary>
        /// Returns the same value as GetFirstTextColor under the same null rules.
        /// </summary>
        private static (global::UnityEngine.Color, bool) GetSecondTextColor(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { if((object)viewModel is null) return default((global::UnityEngine.Color, bool)); var colorSet = viewModel.ColorSet; if((object)colorSet is null) return  default((global::UnityEngine.Color, bool)); return((global::UnityEngine.Color, bool))(colorSet.TextMediumEmphasis, true); }

        private static object SecondTextColorHandler0(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel; }

        private static object SecondTextColorHandler1(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.ColorSet; }

        /// <summary>
        /// Walks seven links from the view model (Messages, V1, Studio, HubConnection,
        /// MinimumSupportedVersionUpdatedDialog, ViewModel,
        /// MinimumSupportedVersionUpdatedDialogViewModel) and then reads Message. The first null
        /// link ends the walk with (null, false); for example, when Messages is null, V1 is never
        /// touched. The final Message is not checked, so a null text returns (null, true).
        /// </summary>
        private static (string, bool) GetMessage(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { if((object)viewModel is null) return default((string, bool)); var messages = viewModel.Messages; if((object)messages is null) return  default((string, bool)); var v1 = messages.V1; if((object)v1 is null) return  default((string, bool)); var studio = v1.Studio; if((object)studio is null) return  default((string, bool)); var hubConnection = studio.HubConnection; if((object)hubConnection is null) return  default((string, bool)); var dialog = hubConnection.MinimumSupportedVersionUpdatedDialog; if((object)dialog is null) return  default((string, bool)); var dialogViewModel = dialog.ViewModel; if((object)dialogViewModel is null) return  default((string, bool)); var viewModelMessages = dialogViewModel.MinimumSupportedVersionUpdatedDialogViewModel; if((object)viewModelMessages is null) return  default((string, bool)); var message = viewModelMessages.Message; return((string, bool))(message, true); }

        /// <summary>
        /// MessageHandler0 through MessageHandler7 return the objects at depths zero to seven of
        /// the Message path: eight handlers for the view model plus its seven links.
        /// </summary>
        private static object MessageHandler0(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel; }

        /// <summary>
        /// Unlike GetMessage, handlers 1 to 7 dereference every earlier link without checks, so
        /// each one expects all links above the object it returns to be non-null.
        /// </summary>
        private static object MessageHandler1(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages; }

        private static object MessageHandler2(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1; }

        private static object MessageHandler3(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio; }

        private static object MessageHandler4(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio.HubConnection; }

        private static object MessageHandler5(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog; }

        private static object MessageHandler6(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel; }

        /// <summary>
        /// Returns the last object on the path, the one GetMessage reads Message from.
        /// </summary>
        private static object MessageHandler7(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel; }

        /// <summary>
        /// Same seven-link walk and null rules as GetMessage, ending at OpenDownloadPage instead of
        /// Message, so both strings come from one messages object.
        /// </summary>
        private static (string, bool) GetOpenDownloadPageText(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { if((object)viewModel is null) return default((string, bool)); var messages = viewModel.Messages; if((object)messages is null) return  default((string, bool)); var v1 = messages.V1; if((object)v1 is null) return  default((string, bool)); var studio = v1.Studio; if((object)studio is null) return  default((string, bool)); var hubConnection = studio.HubConnection; if((object)hubConnection is null) return  default((string, bool)); var dialog = hubConnection.MinimumSupportedVersionUpdatedDialog; if((object)dialog is null) return  default((string, bool)); var dialogViewModel = dialog.ViewModel; if((object)dialogViewModel is null) return  default((string, bool)); var viewModelMessages = dialogViewModel.MinimumSupportedVersionUpdatedDialogViewModel; if((object)viewModelMessages is null) return  default((string, bool)); var openDownloadPage = viewModelMessages.OpenDownloadPage; return((string, bool))(openDownloadPage, true); }

        /// <summary>
        /// These handlers mirror MessageHandler0 to MessageHandler7 object for object, because the
        /// two paths differ only in the final property.
        /// </summary>
        private static object OpenDownloadPageTextHandler0(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel; }

        private static object OpenDownloadPageTextHandler1(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages; }

        private static object OpenDownloadPageTextHandler2(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1; }

        private static object OpenDownloadPageTextHandler3(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio; }

        private static object OpenDownloadPageTextHandler4(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio.HubConnection; }

        private static object OpenDownloadPageTextHandler5(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog; }

        private static object OpenDownloadPageTextHandler6(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel; }

        /// <summary>
        /// Like MessageHandler7, it throws if any earlier link is null.
        /// </summary>
        private static object OpenDownloadPageTextHandler7(global::MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel viewModel) { return viewModel.Messages.V1.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel.MinimumSupportedVersionUpdatedDialogViewModel; }
    }
}
