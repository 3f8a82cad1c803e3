/*
 * Records an undoable edit that runs a caller-supplied modifier on one brush hair strand's
 * parameter set, with no refitting of geometry. Only one strand changes, but the snapshot taken on
 * the first roll-forward is a clone of the strand's whole parent group, and rollback replaces that
 * whole group. Later commands with the same key and strand path merge into one undo step, and the
 * memento captured first is kept. Both directions mark the strand's transferable as updated and
 * notify with the strand's path.
 */
using System;

using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class ModifyBrushHairStrandParameterSetCommand : LegacySyncCommandBase
    {
        private readonly string discriminationKey;
        private readonly BrushHairStrandPath hairStrandPath;
        /// <summary>
        /// Replaced on merge, so a redo after undo reruns only the most recent merged modifier.
        /// </summary>
        private Action<BrushHairParameterSet> modifier;
        private Memento memento;



        public ModifyBrushHairStrandParameterSetCommand(string discriminationKey, BrushHairStrandPath hairStrandPath, Action<BrushHairParameterSet> modifier)
        {
            this.discriminationKey = discriminationKey;
            this.hairStrandPath = hairStrandPath;
            this.modifier = modifier;
        }



        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // データ準備
            if (memento == null)
                throw new InvalidOperationException();

            // 部位のつくりを直す
            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);
            // Restores the whole parent group from a fresh clone of the snapshot. The memento
            // itself is never handed to the model, so it stays usable for further undos.
            model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.hairGroup.CloneSpecificDeep());

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrandAttributes, null);
            // The event args carry only this strand's path, with no group path.
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
        }



        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // データ取り出し
            var brushHair = model.GetBrushHairStrand(hairStrandPath);
            // The snapshot is taken once, before the modifier runs. It is taken from the parent
            // group found through the strand path's HairGroupPath.
            if (memento == null)
            {
                var brushHairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
                memento = new Memento() { hairGroup = brushHairGroup.CloneSpecificDeep() };
            }

            // 設定を変更する
            modifier(brushHair.ParameterSet);

            // 部位のつくりを直す
            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrandAttributes, null);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));

            return true;
        }



        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Merges only when both the key and the strand path are equal. An edit on a sibling
            // strand in the same group starts a new undo step.
            return command is ModifyBrushHairStrandParameterSetCommand c && c.discriminationKey == discriminationKey && c.hairStrandPath == hairStrandPath;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            var mergeBaseCommand = command as ModifyBrushHairStrandParameterSetCommand;
            if (mergeBaseCommand == null)
                throw new InvalidOperationException();

            // データ取り出し
            var brushHair = model.GetBrushHairStrand(hairStrandPath);

            // 設定を変更する
            modifier = mergeBaseCommand.modifier;
            // Applies the newer modifier to the strand's current parameters. The memento from the
            // first command is kept, so one undo reverts every merged edit.
            mergeBaseCommand.modifier(brushHair.ParameterSet);

            // 部位のつくりを直す
            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrandAttributes, null);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));

            return true;
        }

        public override string ToString() => $"{GetType()} ()";



        private sealed class Memento
        {
            /// <summary>
            /// A snapshot of the entire parent group, not just the edited strand.
            /// </summary>
            public BrushHairGroup hairGroup;
        }
    }
}
