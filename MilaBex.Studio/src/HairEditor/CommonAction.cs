/*
 * Asks the user for a new name for a hair bone group, hair group or hair strand and, unless they
 * cancel, writes it back through the engine's editing context. Each of the three methods follows
 * the same path. It reads the current name with a synchronous query, shows a rename dialog
 * prefilled with the translated form of that name, and awaits the dialog's outcome through a
 * TaskCompletionSource. It then runs the matching set-name command only when the user renamed.
 */
using System.Threading.Tasks;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.Util;
using CyveZo.Common.SpecificTypes;
using MilaBex.UI.Messages;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor
{
    internal static class CommonAction
    {
        internal static async void RenameBoneGroup(GlobalBus globalBus, Engine.Model engine, HairBoneGroupPath path)
        {
            // The dialog shows the translated form of this name, but a rename stores NewName
            // exactly as the dialog returns it.
            var oldName = engine.Context.ExecuteSyncQuery(new GetHairBoneGroupNameQuery(path));

            // Turns the dialog's two callbacks into one awaitable result, and whichever callback
            // the dialog invokes completes the task.
            var resultSource = new TaskCompletionSource<RenameDialogViewModel.Result>();
            var transform = new RenameDialogViewModel(globalBus.Resources, Messages.Current.Scripts.HairEditor.CommonAction.RenameBone, HairTranslationUtil.Translate(oldName), resultRenamed => { resultSource.SetResult(resultRenamed); }, resultCancelled => { resultSource.SetResult(resultCancelled); }, 0);
            globalBus.DialogProvider.Show(transform);
            transform.InitEditingName();

            // Because the method is async void, the caller gets control back here and cannot wait
            // for or observe the outcome.
            switch (await resultSource.Task)
            {
                case RenameDialogViewModel.ResultRenamed resultRenamed:
                    engine.Context.ExecuteSyncCommand(new SetHairBoneGroupNameCommand(path, resultRenamed.NewName));
                    break;
                // Cancelling leaves the name untouched and issues no command.
                case RenameDialogViewModel.ResultCancelled resultCancelled:
                    break;
                // Any Result subtype other than renamed or cancelled raises
                // InvalidOperationException.
                default:
                    throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Same flow as RenameBoneGroup, using the hair group name query, the hair group dialog
        /// title and the hair group set-name command.
        /// </summary>
        internal static async void RenameHairGroup(GlobalBus globalBus, Engine.Model engine, IHairGroupPath path)
        {
            var oldName = engine.Context.ExecuteSyncQuery(new GetHairGroupNameQuery(path));

            var resultSource = new TaskCompletionSource<RenameDialogViewModel.Result>();
            var transform = new RenameDialogViewModel(globalBus.Resources, Messages.Current.Scripts.HairEditor.CommonAction.RenameHairGroup, HairTranslationUtil.Translate(oldName), resultRenamed => { resultSource.SetResult(resultRenamed); }, resultCancelled => { resultSource.SetResult(resultCancelled); }, 0);
            globalBus.DialogProvider.Show(transform);
            transform.InitEditingName();

            switch (await resultSource.Task)
            {
                case RenameDialogViewModel.ResultRenamed resultRenamed:
                    engine.Context.ExecuteSyncCommand(new SetHairGroupNameCommand(path, resultRenamed.NewName));
                    break;
                case RenameDialogViewModel.ResultCancelled resultCancelled:
                    break;
                default:
                    throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Same flow as RenameBoneGroup, using the hair strand name query, the hair dialog title
        /// and the strand set-name command.
        /// </summary>
        internal static async void RenameHairStrand(GlobalBus globalBus, Engine.Model engine, IHairStrandPath path)
        {
            var oldName = engine.Context.ExecuteSyncQuery(new GetHairStrandNameQuery(path));

            var resultSource = new TaskCompletionSource<RenameDialogViewModel.Result>();
            var transform = new RenameDialogViewModel(globalBus.Resources, Messages.Current.Scripts.HairEditor.CommonAction.RenameHair, HairTranslationUtil.Translate(oldName), resultRenamed => { resultSource.SetResult(resultRenamed); }, resultCancelled => { resultSource.SetResult(resultCancelled); }, 0);
            globalBus.DialogProvider.Show(transform);
            transform.InitEditingName();

            switch (await resultSource.Task)
            {
                case RenameDialogViewModel.ResultRenamed resultRenamed:
                    engine.Context.ExecuteSyncCommand(new SetHairStrandNameCommand(path, resultRenamed.NewName));
                    break;
                case RenameDialogViewModel.ResultCancelled resultCancelled:
                    break;
                default:
                    throw new System.InvalidOperationException();
            }
        }
    }
}
