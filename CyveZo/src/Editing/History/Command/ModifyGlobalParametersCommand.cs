/*
 * Records an undoable edit to the model's Global settings held in BaseCollection, applied through
 * a caller-supplied modifier. The first roll-forward clones Global into a memento, and rollback
 * assigns a fresh clone of it back to BaseCollection.Global. There is no path, so commands merge
 * whenever their keys are equal. Every change is announced with NotifyBaseContentUpdated, and no
 * transferable is marked as updated.
 */
using System;

using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class ModifyGlobalParametersCommand : LegacySyncCommandBase
    {
        private readonly string discriminationKey;
        /// <summary>
        /// Not readonly: a merge swaps in the newer modifier, which a redo after undo then reruns
        /// alone.
        /// </summary>
        private Action<Global> modifier;
        private Memento memento;



        public ModifyGlobalParametersCommand(string discriminationKey, Action<Global> modifier)
        {
            this.discriminationKey = discriminationKey;
            this.modifier = modifier;
        }



        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // データ準備
            if (memento == null)
                throw new InvalidOperationException();
            // Assigns a new Global object instead of editing the current one, so references to the
            // old Global taken earlier no longer match the model's value.
            model.BaseCollection.Global = memento.global.CloneSpecificDeep();

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyBaseContentUpdated();
        }



        /// <summary>
        /// The memento is captured only when none exists yet, before the modifier edits Global in
        /// place.
        /// </summary>
        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // データ取り出し
            var global = model.BaseCollection.Global;

            // 保存
            if (memento == null)
                memento = new Memento() { global = global.CloneSpecificDeep() };

            // 設定を変更する
            modifier(global);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyBaseContentUpdated();
            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // The key is the only criterion. Example: two edits with key "k" merge no matter which
            // Global fields they change.
            return command is ModifyGlobalParametersCommand c && c.discriminationKey == discriminationKey;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            var mergeBaseCommand = command as ModifyGlobalParametersCommand;
            if (mergeBaseCommand == null)
                throw new InvalidOperationException();

            // データ取り出し
            var global = model.BaseCollection.Global;

            // 設定を変更する
            modifier = mergeBaseCommand.modifier;
            // Runs the newer modifier on the current Global and keeps the first snapshot, so one
            // undo reverts all merged edits.
            mergeBaseCommand.modifier(global);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyBaseContentUpdated();
            return true;
        }

        public override string ToString() => $"{GetType()} ()";



        private sealed class Memento
        {
            /// <summary>
            /// The clone of Global taken before the first modification.
            /// </summary>
            public Global global;
        }
    }
}
