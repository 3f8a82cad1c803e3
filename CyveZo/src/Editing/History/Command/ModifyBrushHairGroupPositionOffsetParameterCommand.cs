/*
 * Records an undoable edit that runs a caller-supplied modifier on a brush hair group's hair
 * parameter set and then refits every strand of that group to the group's guide. The first
 * roll-forward clones the whole group into a memento before changing anything. Rollback puts a
 * fresh clone of that memento back into the model. Later commands with the same key and group path
 * merge into this one, so many small edits undo in one step to the state before the first edit.
 */
using System;

using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class ModifyBrushHairGroupPositionOffsetParameterCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// Grouping key: only commands of this type with an equal key and an equal group path are
        /// merged.
        /// </summary>
        private readonly string discriminationKey;
        private readonly BrushHairGroupPath hairGroupPath;
        /// <summary>
        /// Not readonly because a merge replaces it with the incoming command's modifier, so a redo
        /// after undo reruns only that latest modifier.
        /// </summary>
        private Action<BrushHairGroupHairParameterSet> modifier;
        /// <summary>
        /// Stays null until the first RollForwardSync runs, and RollBackSync throws while it is
        /// null.
        /// </summary>
        private Memento memento;



        public ModifyBrushHairGroupPositionOffsetParameterCommand(string discriminationKey, BrushHairGroupPath hairGroupPath, Action<BrushHairGroupHairParameterSet> modifier)
        {
            this.discriminationKey = discriminationKey;
            this.hairGroupPath = hairGroupPath;
            this.modifier = modifier;
        }



        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // データ準備
            if (memento == null)
                throw new InvalidOperationException();

            // 部位のつくりを直す
            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);
            // Restores a fresh clone rather than the memento itself, so the model never shares the
            // snapshot object and undo can run again after a redo.
            model.SetBrushHairGroup(hairGroupPath, memento.brushHairGroup.CloneSpecificDeep());

            // 「更新したよ」を通知
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupAttributes);
        }

        /// <summary>
        /// The snapshot is captured only on the first run. A redo after undo starts from the
        /// restored group and leaves the memento as it was.
        /// </summary>
        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // データ取り出し
            var brushHairGroup = model.GetBrushHairGroup(hairGroupPath);

            // 保存
            if (memento == null)
                memento = new Memento() { brushHairGroup = brushHairGroup.CloneSpecificDeep() };

            // 設定を変更する
            modifier(brushHairGroup.ParameterSet.HairParameterSet);

            // 形状の再計算
            var generalizedCylinder = brushHairGroup.Guide.GenerateGeneralizedCylinder();
            // Every strand in the group is refit to the cylinder generated from the guide, passing
            // the group parameters that the modifier has just changed.
            foreach (var brushHair in brushHairGroup.BrushHairStrands)
                brushHair.FitToGuide(generalizedCylinder, brushHairGroup.ParameterSet.HairParameterSet);

            // 部位のつくりを直す
            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupChildren, null);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath, null));
            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Example: two commands with key "k" on the same group path merge. The same key on
            // another group, or a different command type, does not merge.
            return command is ModifyBrushHairGroupPositionOffsetParameterCommand c && c.discriminationKey == discriminationKey && c.hairGroupPath == hairGroupPath;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            var mergeBaseCommand = command as ModifyBrushHairGroupPositionOffsetParameterCommand;
            if (mergeBaseCommand == null)
                throw new InvalidOperationException();

            // データ取り出し
            var brushHairGroup = model.GetBrushHairGroup(hairGroupPath);

            // 設定を変更する
            modifier = mergeBaseCommand.modifier;
            // Runs the newer modifier on the current, already modified group and leaves the
            // memento alone, so undo still returns to the state before the first merged edit.
            mergeBaseCommand.modifier(brushHairGroup.ParameterSet.HairParameterSet);

            // 形状の再計算
            var generalizedCylinder = brushHairGroup.Guide.GenerateGeneralizedCylinder();
            foreach (var brushHair in brushHairGroup.BrushHairStrands)
                brushHair.FitToGuide(generalizedCylinder, brushHairGroup.ParameterSet.HairParameterSet);

            // 部位のつくりを直す
            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);

            // 更新を通知
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupChildren, null);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath, null));
            return true;
        }

        public override string ToString() => $"{GetType()} ()";



        /// <summary>
        /// Holds the clone of the whole hair group taken before the first modification. Rollback
        /// replaces the group with a copy of it.
        /// </summary>
        private sealed class Memento
        {
            public BrushHairGroup brushHairGroup;
        }
    }
}
