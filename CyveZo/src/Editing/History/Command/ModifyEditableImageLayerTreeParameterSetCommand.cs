/*
 * Records an undoable change to the parameter set of one layer-tree node in an editable image,
 * done synchronously with no scheduled job. ExecuteSync snapshots a clone of the parameter set.
 * RunModifier then edits the live set in place, copies it to the draw target when that target is
 * drawing the same image, marks the image's transferable as updated and sends notifications.
 * RollBackSync writes clones of the snapshot to the model and the draw target, and RollForwardSync
 * reruns the current modifier. Merging with a same-key, same-path command swaps in the newer
 * modifier and keeps the first snapshot.
 */
using System;

using Unity.Jobs;

using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
    public sealed class ModifyEditableImageLayerTreeParameterSetCommand : ISyncCommand<HistoryManagerContext, Model>
    {
        /// <summary>
        /// Merge key: commands merge only when this and the layer-tree path are both equal.
        /// </summary>
        private readonly string discriminationKey;
        private readonly EditableImageLayerTreePath path;
        /// <summary>
        /// Replaced on merge, so a redo after undo reruns only the most recent modifier.
        /// </summary>
        private Action<LayerTreeParameterSet> modifier;
        private Memento memento;




        public ModifyEditableImageLayerTreeParameterSetCommand(string discriminationKey, EditableImageLayerTreePath path, Action<LayerTreeParameterSet> modifier)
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
            var parameterSet = model.GetEditableImageLayerTree(path).ParameterSet;
            // The snapshot must come before RunModifier, because the modifier edits this same
            // parameter-set object in place.
            memento = new Memento(parameterSet.CloneSpecificDeep());
            RunModifier(context, model, eventNotifier);
            model.GetEditableImage(path.EditableImagePath).IsEdited = true;
            // A default JobHandle: all work is already done synchronously, so callers have nothing
            // to wait on.
            return new JobHandle();
        }

        /// <summary>
        /// Always reports an effect, even when the modifier changed nothing.
        /// </summary>
        public bool HadEffect => true;

        // コマンド同士の結合を試みる
        // マージしたい場合は、マージ対象のコマンドの状態を反映する（markerCommandがthisに、sourceCommandがマージされるコマンド）
        public bool IsMergableWith(ISyncCommand<HistoryManagerContext, Model> command)
        {
            return command is ModifyEditableImageLayerTreeParameterSetCommand c && c.path == path && c.discriminationKey == discriminationKey;
        }

        // 非同期実行コマンドに対するもの。trueが返った場合はMergeAndPrepare()ではなくMergeAndExecuteSync()が参照に用いられる
        public bool IsMergableWith(IDependentSyncCommand command) => false;

        public JobHandle MergeAndExecuteSync(HistoryManagerContext context, ISyncCommand<HistoryManagerContext, Model> command, Model model, IEventNotifier eventNotifier)
        {
            // A direct cast, so a command of another type throws InvalidCastException. Callers are
            // expected to check IsMergableWith first.
            var mergeBaseCommand = ((ModifyEditableImageLayerTreeParameterSetCommand)command);
            // Adopts the newer modifier for redo and runs it on the current state. The memento is
            // not touched, so undo returns to before the first merged edit.
            modifier = mergeBaseCommand.modifier;
            RunModifier(context, model, eventNotifier);
            return new JobHandle();
        }

        public JobHandle MergeAndExecuteSync(HistoryManagerContext context, IDependentSyncCommand command, Model model, IEventNotifier eventNotifier)
        {
            // Not reached through normal merging, because IsMergableWith returns false for every
            // IDependentSyncCommand.
            throw new InvalidOperationException();
        }

        public JobHandle RollBackSync(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            if (memento == null)
                throw new InvalidOperationException();
            // The model and the draw target each get their own clone of the snapshot, so neither
            // shares an object with the other or with the memento.
            model.GetEditableImageLayerTree(path).ParameterSet = memento.parameterSet.CloneSpecificDeep();
            if (context.DrawContext.IsTargetSet && context.DrawContext.Target.editableImagePath == path.EditableImagePath)
                context.DrawContext.Target.SetEditableImageLayerTreeParameterSet(path.NodeId, memento.parameterSet.CloneSpecificDeep());
            model.MarkTransferableUpdatedSinceLastRevision(path.EditableImagePath.TransferableId);
            // Undo also sets IsEdited to true, because the image content has changed again.
            // Nothing in this command resets it.
            model.GetEditableImage(path.EditableImagePath).IsEdited = true;
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(path.EditableImagePath.TransferableId, TransferableContentType.Image, new EditableImageUpdatedEventArgs(path, null));
            return new JobHandle();
        }

        public JobHandle RollForwardSync(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            RunModifier(context, model, eventNotifier);
            model.GetEditableImage(path.EditableImagePath).IsEdited = true;
            return new JobHandle();
        }

        public void Flush(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
        }



        private void RunModifier(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            // 状態を変更する
            var parameterSet = model.GetEditableImageLayerTree(path).ParameterSet;
            modifier(parameterSet);
            // The draw target is updated only when one is set and it points at this node's image.
            // It receives a clone, so it holds its own copy of the parameters.
            if (context.DrawContext.IsTargetSet && context.DrawContext.Target.editableImagePath == path.EditableImagePath)
                context.DrawContext.Target.SetEditableImageLayerTreeParameterSet(path.NodeId, parameterSet.CloneSpecificDeep());
            model.MarkTransferableUpdatedSinceLastRevision(path.EditableImagePath.TransferableId);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(path.EditableImagePath.TransferableId, TransferableContentType.Image, new EditableImageUpdatedEventArgs(path, null));
        }



        private sealed class Memento
        {
            /// <summary>
            /// Holds the reference it is given. ExecuteSync passes a clone, so it does not alias
            /// the model's live set.
            /// </summary>
            public LayerTreeParameterSet parameterSet;


            public Memento(LayerTreeParameterSet parameterSet)
            {
                this.parameterSet = parameterSet;
            }
        }
    }
}
