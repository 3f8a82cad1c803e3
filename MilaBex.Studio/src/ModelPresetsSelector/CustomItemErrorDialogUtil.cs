/*
 * Turns a failure kind for a custom item operation into a localized error dialog, shown through
 * the bus's dialog provider. Each method pairs a title with a description, and several operations
 * reuse the incompatible title. An unexpected enum value shows no dialog and only logs an error to
 * the Unity console.
 */
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public static class CustomItemErrorDialogUtil
    {
        /// <summary>
        /// Incompatible shows the incompatible title and description. Other shows the
        /// import-specific title and description.
        /// </summary>
        public static void ImportError(GlobalBus globalBus, CustomItemErrorType error)
        {
            // Messages.Current is read on every call, so the dialog text follows whichever
            // language is active at that moment.
            var actionTypes = Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry;
            switch (error)
            {
                case CustomItemErrorType.Incompatible:
                    globalBus.DialogProvider.Show(new ErrorDialogViewModel(globalBus.Resources,
                        actionTypes.ErrorDialog.IncompatibleTitle,
                        actionTypes.ErrorDialog.IncompatibleDescription));
                    break;
                case CustomItemErrorType.Other:
                    globalBus.DialogProvider.Show(new ErrorDialogViewModel(globalBus.Resources,
                        actionTypes.ErrorDialog.ImportErrorTitle, actionTypes.ErrorDialog.ImportErrorDescription));
                    break;
                // Any value other than the two handled kinds logs an error and shows no dialog, so
                // the user sees nothing.
                default:
                    UnityEngine.Debug.LogError("Unimplemented error type");
                    break;
            }
        }

        /// <summary>
        /// Incompatible uses the shared incompatible texts. Other pairs the export title with the
        /// security description rather than an export-specific description.
        /// </summary>
        public static void ExportError(GlobalBus globalBus, CustomItemErrorType error)
        {
            var actionTypes = Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry;
            switch (error)
            {
                case CustomItemErrorType.Incompatible:
                    globalBus.DialogProvider.Show(new ErrorDialogViewModel(globalBus.Resources,
                        actionTypes.ErrorDialog.IncompatibleTitle,
                        actionTypes.ErrorDialog.IncompatibleDescription));
                    break;
                case CustomItemErrorType.Other:
                    globalBus.DialogProvider.Show(new ErrorDialogViewModel(globalBus.Resources,
                        actionTypes.ErrorDialog.ExportErrorTitle, actionTypes.ErrorDialog.SecurityErrorDescription));
                    break;
                // As in the import case, an unhandled value is logged and no dialog is shown.
                default:
                    UnityEngine.Debug.LogError("Unimplemented error type");
                    break;
            }
        }

        /// <summary>
        /// Neither case has rename-specific text. Other combines the incompatible title with the
        /// security description.
        /// </summary>
        public static void RenameError(GlobalBus globalBus, CustomItemErrorType error)
        {
            var actionTypes = Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry;
            switch (error)
            {
                case CustomItemErrorType.Incompatible:
                    globalBus.DialogProvider.Show(new ErrorDialogViewModel(globalBus.Resources,
                        actionTypes.ErrorDialog.IncompatibleTitle,
                        actionTypes.ErrorDialog.IncompatibleDescription));
                    break;
                case CustomItemErrorType.Other:
                    globalBus.DialogProvider.Show(new ErrorDialogViewModel(globalBus.Resources,
                        actionTypes.ErrorDialog.IncompatibleTitle,
                        actionTypes.ErrorDialog.SecurityErrorDescription));
                    break;
                default:
                    UnityEngine.Debug.LogError("Unimplemented error type");
                    break;
            }
        }

        /// <summary>
        /// The mapping is the same as for rename: the incompatible texts for Incompatible, and the
        /// incompatible title with the security description for Other.
        /// </summary>
        public static void CloneError(GlobalBus globalBus, CustomItemErrorType error)
        {
            var actionTypes = Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry;
            switch (error)
            {
                case CustomItemErrorType.Incompatible:
                    globalBus.DialogProvider.Show(new ErrorDialogViewModel(globalBus.Resources,
                        actionTypes.ErrorDialog.IncompatibleTitle,
                        actionTypes.ErrorDialog.IncompatibleDescription));
                    break;
                case CustomItemErrorType.Other:
                    globalBus.DialogProvider.Show(new ErrorDialogViewModel(globalBus.Resources,
                        actionTypes.ErrorDialog.IncompatibleTitle,
                        actionTypes.ErrorDialog.SecurityErrorDescription));
                    break;
                default:
                    UnityEngine.Debug.LogError("Unimplemented error type");
                    break;
            }
        }

        /// <summary>
        /// Only Other produces a dialog here. Incompatible is treated as a kind that deletion does
        /// not report.
        /// </summary>
        public static void DeleteError(GlobalBus globalBus, CustomItemErrorType error)
        {
            var actionTypes = Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry;
            switch (error)
            {
                case CustomItemErrorType.Incompatible:
                    // This case logs to the console only, with no dialog, which differs from the
                    // other four methods.
                    UnityEngine.Debug.LogError("Wrong error type");
                    break;
                case CustomItemErrorType.Other:
                    // Uses the same title and description pair as the rename and clone methods.
                    globalBus.DialogProvider.Show(new ErrorDialogViewModel(globalBus.Resources,
                        actionTypes.ErrorDialog.IncompatibleTitle,
                        actionTypes.ErrorDialog.SecurityErrorDescription));
                    break;
                default:
                    UnityEngine.Debug.LogError("Unimplemented error type");
                    break;
            }
        }
    }
}
