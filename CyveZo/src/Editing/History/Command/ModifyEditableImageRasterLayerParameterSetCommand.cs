/*
 * Records an undoable change to one raster layer's parameter set inside an editable image, done
 * synchronously with no scheduled job. ExecuteSync clones the current parameter set into a memento
 * and then calls RunModifier. RunModifier edits the live set in place, mirrors a clone to the draw
 * target if that target is drawing the same image, marks the image's transferable as updated and
 * sends notifications. Undo writes snapshot clones back to the model and the draw target, and redo
 * reruns the stored modifier. Commands with an equal key and path merge by adopting the newer
 * modifier.
 */
using System;

using Unity.Jobs;

using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
    public sealed class ModifyEditableImageRasterLayerParameterSetCommand : ISyncCommand<HistoryManagerContext, Model>
    {
        /// <summary>
        /// Merge key, compared together with the layer path.
        /// </summary>
        private readonly string discriminationKey;
        private readonly EditableImageRasterLayerPath path;
        /// <summary>
        /// Not readonly because merging replaces it, so a later redo reruns only the last merged
        /// modifier.
        /// </summary>
        private Action<RasterLayerParameterSet> modifier;
        private Memento memento;




        public ModifyEditableImageRasterLayerParameterSetCommand(string discriminationKey, EditableImageRasterLayerPath path, Action<RasterLayerParameterSet> modifier)
        {
            this.discriminationKey = discriminationKey;
            this.path = path;
            this.modifier = modifier;
        }



        public override string ToString() => $"{GetType()} ()";

        public void Dispose()
        {
        }

        public JobHandle ExecuteSync(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            var parameterSet = model.GetEditableImageRasterLayer(path).ParameterSet;
            // Replaces any earlier memento. It has to be taken before RunModifier, which changes
            // the same object in place.
            memento = new Memento(parameterSet.CloneSpecificDeep());
            RunModifier(context, model, eventNotifier);
            model.GetEditableImage(path.EditableImagePath).IsEdited = true;
            // A default JobHandle: the command schedules no job, so there is nothing to wait for.
            return new JobHandle();
        }

        /// <summary>
        /// Always true, whether or not the modifier actually changed a value.
        /// </summary>
        public bool HadEffect => true;

        // コマンド同士の結合を試みる
        // マージしたい場合は、マージ対象のコマンドの状態を反映する（markerCommandがthisに、sourceCommandがマージされるコマンド）
        public bool IsMergableWith(ISyncCommand<HistoryManagerContext, Model> command)
        {
            // Both paths are converted to EditableImageLayerTreePath before comparing, so equality
            // is decided by that type's == operator.
            return command is ModifyEditableImageRasterLayerParameterSetCommand c && (EditableImageLayerTreePath)c.path == (EditableImageLayerTreePath)path && c.discriminationKey == discriminationKey;
        }

        // 非同期実行コマンドに対するもの。trueが返った場合はMergeAndPrepare()ではなくMergeAndExecuteSync()が参照に用いられる
        public bool IsMergableWith(IDependentSyncCommand command) => false;

        public JobHandle MergeAndExecuteSync(HistoryManagerContext context, ISyncCommand<HistoryManagerContext, Model> command, Model model, IEventNotifier eventNotifier)
        {
            // A hard cast that throws InvalidCastException for other command types. It relies on
            // IsMergableWith having returned true beforehand.
            var mergeBaseCommand = ((ModifyEditableImageRasterLayerParameterSetCommand)command);
            // Keeps the newer modifier for future redos and leaves the memento from the first
            // command, so one undo reverts the whole merged run.
            modifier = mergeBaseCommand.modifier;
            RunModifier(context, model, eventNotifier);
            return new JobHandle();
        }

        public JobHandle MergeAndExecuteSync(HistoryManagerContext context, IDependentSyncCommand command, Model model, IEventNotifier eventNotifier)
        {
            // Always throws. The dependent-command IsMergableWith overload returns false, so this
            // path should not be chosen.
            throw new InvalidOperationException();
        }

        public JobHandle RollBackSync(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            if (memento == null)
                throw new InvalidOperationException();
            // Assigns a clone, not the memento, so the snapshot stays unchanged for later undos.
            model.GetEditableImageRasterLayer(path).ParameterSet = memento.parameterSet.CloneSpecificDeep();
            if (context.DrawContext.IsTargetSet && context.DrawContext.Target.editableImagePath == path.EditableImagePath)
                context.DrawContext.Target.SetEditableImageRasterLayerParameterSet(path.NodeId, memento.parameterSet.CloneSpecificDeep());
            model.MarkTransferableUpdatedSinceLastRevision(path.EditableImagePath.TransferableId);
            // IsEdited is set to true on undo as well, and this command never clears it.
            model.GetEditableImage(path.EditableImagePath).IsEdited = true;
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(path.EditableImagePath.TransferableId, TransferableContentType.Image, new EditableImageUpdatedEventArgs(path, null));
            return new JobHandle();
        }

        public JobHandle RollForwardSync(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            RunModifier(context, model, eventNotifier);
            // Redo also marks the image as edited, as ExecuteSync does.
            model.GetEditableImage(path.EditableImagePath).IsEdited = true;
            return new JobHandle();
        }

        public void Flush(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
        }



        private void RunModifier(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            // 状態を変更する
            var parameterSet = model.GetEditableImageRasterLayer(path).ParameterSet;
            modifier(parameterSet);
            if (context.DrawContext.IsTargetSet && context.DrawContext.Target.editableImagePath == path.EditableImagePath)
                context.DrawContext.Target.SetEditableImageRasterLayerParameterSet(path.NodeId, parameterSet.CloneSpecificDeep());
            model.MarkTransferableUpdatedSinceLastRevision(path.EditableImagePath.TransferableId);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(path.EditableImagePath.TransferableId, TransferableContentType.Image, new EditableImageUpdatedEventArgs(path, null));
        }



        private sealed class Memento
        {
            /// <summary>
            /// Holds whatever reference it receives. The caller in ExecuteSync passes a clone.
            /// </summary>
            public RasterLayerParameterSet parameterSet;


            public Memento(RasterLayerParameterSet parameterSet)
            {
                this.parameterSet = parameterSet;
            }
        }
    }
}
