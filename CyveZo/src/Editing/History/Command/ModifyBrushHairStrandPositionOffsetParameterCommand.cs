/*
 * Records an undoable edit that runs a caller-supplied modifier on one strand's hair parameter set
 * and then refits only that strand to its group's guide. The first roll-forward clones the
 * strand's whole parent group into a memento, and rollback writes a fresh clone of it back over
 * the group. Repeated commands with the same key and strand path merge and keep the first
 * snapshot, so one undo reverts all of them. Both directions mark the transferable as updated and
 * raise a HairStrand notification naming only this strand.
 */
using System;

using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class ModifyBrushHairStrandPositionOffsetParameterCommand : LegacySyncCommandBase
    {
        private readonly string discriminationKey;
        private readonly BrushHairStrandPath hairStrandPath;
        /// <summary>
        /// Not readonly: a merge swaps in the incoming command's modifier, which is what a later
        /// redo reruns.
        /// </summary>
        private Action<BrushHairHairParameterSet> modifier;
        private Memento memento;



        public ModifyBrushHairStrandPositionOffsetParameterCommand(string discriminationKey, BrushHairStrandPath hairStrandPath, Action<BrushHairHairParameterSet> modifier)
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
            // Rolls back by replacing the whole parent group with a fresh clone, which also
            // restores this strand's fitted shape. The memento stays reusable for repeated undo.
            model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.brushHairGroup.CloneSpecificDeep());

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // データ取り出し
            var brushHairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
            // Both objects are needed. The group supplies the snapshot, the guide and the fitting
            // parameters, and the strand receives the modifier.
            var brushHair = model.GetBrushHairStrand(hairStrandPath);

            // 保存
            if (memento == null)
                memento = new Memento() { brushHairGroup = brushHairGroup.CloneSpecificDeep() };

            // 設定を変更する
            modifier(brushHair.ParameterSet.HairParameterSet);

            // 形状の再計算
            var generalizedCylinder = brushHairGroup.Guide.GenerateGeneralizedCylinder();
            // Only this strand is refit, not its siblings. Fitting uses the cylinder built from
            // the group's guide together with the group-level hair parameter set.
            brushHair.FitToGuide(generalizedCylinder, brushHairGroup.ParameterSet.HairParameterSet);

            // 部位のつくりを直す
            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Example: a drag that keeps sending commands with key "k" for the same strand path
            // merges into one step. Switching to another strand starts a new step.
            return command is ModifyBrushHairStrandPositionOffsetParameterCommand c && c.discriminationKey == discriminationKey && c.hairStrandPath == hairStrandPath;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            var mergeBaseCommand = command as ModifyBrushHairStrandPositionOffsetParameterCommand;
            if (mergeBaseCommand == null)
                throw new InvalidOperationException();

            // データ取り出し
            var brushHairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
            var brushHair = model.GetBrushHairStrand(hairStrandPath);

            // 設定を変更する
            modifier = mergeBaseCommand.modifier;
            // Applies the newer modifier on top of the current strand state. The memento is
            // untouched, so undo goes back to before the first merged edit.
            mergeBaseCommand.modifier(brushHair.ParameterSet.HairParameterSet);

            // 形状の再計算
            var generalizedCylinder = brushHairGroup.Guide.GenerateGeneralizedCylinder();
            brushHair.FitToGuide(generalizedCylinder, brushHairGroup.ParameterSet.HairParameterSet);

            // 部位のつくりを直す
            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
            return true;
        }

        public override string ToString() => $"{GetType()} ()";



        private sealed class Memento
        {
            /// <summary>
            /// A clone of the strand's whole parent group, captured before the first modification.
            /// </summary>
            public BrushHairGroup brushHairGroup;
        }
    }
}
