/*
 * Asks the user what to do with temporarily stashed custom items before an edit, export or rename
 * goes ahead, and reports whether to continue. Each public check first asks the saving model
 * whether such items exist, and if none do it returns true without showing anything. Otherwise
 * ConfirmCustomItemSaving shows a three-button dialog through the global dialog provider and
 * returns a task that the pressed button completes, or that completes with Cancel if the dialog is
 * removed some other way. Save stores the items and continues, discard continues, and cancel
 * returns false.
 */
using UnityEngine;
using System.Threading.Tasks;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.Saving;
using MilaBex.Studio.Thumbnail;

namespace MilaBex.Studio.EditRootScreen.ConfirmCustomItemSavingDialog
{
    public static class ConfirmCustomItemSavingDialogUtil
    {
        /// <summary>
        /// 「着る」ための一時保存アイテムが存在する場合に、ユーザーに確認をとりつつ、オプションで一時保存アイテムのセーブを行う。
        /// </summary>
        public static async Task<bool> CheckStashedButNotWornExistsAndConfirm(
            GlobalBus globalBus,
            MultiCustomItemSavingModel multiCustomItemSaving,
            MessageType messageType = MessageType.Edit)
        {
            // A null model counts as nothing stashed, so the caller proceeds.
            if (multiCustomItemSaving?.CheckStashedButNotWornExists() ?? false)
            {
                // The await resumes only once a button is pressed or the dialog leaves the
                // provider's modal slot.
                switch (await ConfirmCustomItemSaving(globalBus, messageType))
                {
                    case CustomItemSavingResult.SaveAndEdit:
                        // The stashed items are saved as new items before true is returned to the
                        // caller.
                        multiCustomItemSaving.SaveStashedAsNewItems();
                        return true;
                    case CustomItemSavingResult.DiscardAndEdit:
                        return true;
                    case CustomItemSavingResult.Cancel:
                        return false;
                    default:
                        // Cannot be reached while the three enum values are all handled above.
                        throw new System.ArgumentOutOfRangeException();
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 指定された一時保存トランスファラブルグループ、もしくは
        /// 「着る」ための一時保存アイテムが存在する場合に、ユーザーに確認をとり、オプションでそれぞれの一時保存アイテムを新規アイテムセーブを行う。
        /// </summary>
        public static async Task<bool> CheckStashedAndSpecifiedWornTemporaryAsNewItems(
            GlobalBus globalBus,
            MultiCustomItemSavingModel multiCustomItemSaving,
            string wornTemporaryTransferableGroupType,
            VRoidCustomItemFileMetaData milabexCustomItemFileMetaData,
            IThumbnailProvider thumbnailProvider,
            MessageType messageType = MessageType.Edit)
        {
            // This is also true when only the worn temporary item of the given group type exists,
            // not just the stashed ones.
            if (multiCustomItemSaving?.CheckStashedOrSpecifiedWornTemporaryExists(wornTemporaryTransferableGroupType) ?? false)
            {
                switch (await ConfirmCustomItemSaving(globalBus, messageType))
                {
                    case CustomItemSavingResult.SaveAndEdit:
                        // The metadata and thumbnail provider are used only on this path; the
                        // discard path ignores them.
                        multiCustomItemSaving.SaveStashedAndSpecifiedWornTemporaryAsNewItems(
                        wornTemporaryTransferableGroupType,
                        milabexCustomItemFileMetaData,
                        thumbnailProvider);
                        return true;
                    case CustomItemSavingResult.DiscardAndEdit:
                        return true;
                    case CustomItemSavingResult.Cancel:
                        return false;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            }
            else
            {
                return true;
            }
        }

        private static Task<CustomItemSavingResult> ConfirmCustomItemSaving(GlobalBus globalBus, MessageType messageType)
        {
            // Turns the callback-driven dialog into an awaitable result.
            var tcs = new TaskCompletionSource<CustomItemSavingResult>();
            var confirmActions = new[]
            {
                    new MilaBex.Studio.Dialog.ConfirmationAction
                    {
                        // A button's callback runs before its dismiss handler. For example,
                        // pressing Save sets SaveAndEdit, then the provider clears the dialog and
                        // the dismiss callback's TrySetResult(Cancel) returns false, leaving
                        // SaveAndEdit as the result.
                        Callback = _ => tcs.SetResult(CustomItemSavingResult.SaveAndEdit),
                        ButtonType = MilaBex.Studio.Dialog.ViewModel.ConfirmationActionViewModel.ConfirmationDialogButtonType.Primitive,
                        TranslatedText = MilaBex.UI.Messages.Messages.Current.Common.Save,
                    },
                    new MilaBex.Studio.Dialog.ConfirmationAction
                    {
                        Callback = _ => tcs.SetResult(CustomItemSavingResult.Cancel),
                        TranslatedText = MilaBex.UI.Messages.Messages.Current.Common.Cancel
                    },
                    new MilaBex.Studio.Dialog.ConfirmationAction
                    {
                        Callback = _ => tcs.SetResult(CustomItemSavingResult.DiscardAndEdit),
                        ButtonType = MilaBex.Studio.Dialog.ViewModel.ConfirmationActionViewModel.ConfirmationDialogButtonType.AssertiveLink,
                        TranslatedText = ContinueWithoutSaveLabel(messageType)
                    }
            };
            // The dismiss callback argument uses TrySetResult, so it decides the result only when
            // no button did first, for example when another dialog replaces this one.
            var viewModel = new TextConfirmationDialogViewModel(
                globalBus.Resources,
                confirmActions,
                () => tcs.TrySetResult(CustomItemSavingResult.Cancel),
                DescriptionLabel(messageType),
                MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Title,
                true
                );
            // Show replaces any dialog already in the modal slot, and that dialog's own
            // DismissCallback runs.
            globalBus.DialogProvider.Show(viewModel);
            return tcs.Task;
        }

        private static string ContinueWithoutSaveLabel(MessageType messageType)
        {
            switch (messageType)
            {
                case MessageType.Edit:
                    return MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.ContinueWithoutSave;
                case MessageType.Export:
                    return MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Export.ContinueWithoutSave;
                case MessageType.Rename:
                    return MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Rename.ContinueWithoutSave;
                default:
                    // Unknown values are logged and fall back to the edit wording, so the button
                    // still gets a label.
                    Debug.LogError("Unimplemented message type");
                    return MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.ContinueWithoutSave;
            }
        }

        private static string DescriptionLabel(MessageType messageType)
        {
            switch (messageType)
            {
                case MessageType.Edit:
                    return MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Description;
                case MessageType.Export:
                    return MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Export.Description;
                case MessageType.Rename:
                    return MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Rename.Description;
                default:
                    // Uses the same fallback as the button label, so the description and the
                    // button stay consistent.
                    Debug.LogError("Unimplemented message type");
                    return MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Description;
            }
        }

        /// <summary>
        /// Produced only by the dialog's three buttons and by its dismissal.
        /// </summary>
        private enum CustomItemSavingResult
        {
            SaveAndEdit,
            DiscardAndEdit,
            Cancel
        }

        /// <summary>
        /// Selects the description and the continue-without-saving wording; the title, Save and
        /// Cancel labels are the same for every type.
        /// </summary>
        public enum MessageType
        {
            Edit, // 編集で使う
            Export, // エクスポートで使う
            Rename, // 名前の変更で使う
        }
    }
}
