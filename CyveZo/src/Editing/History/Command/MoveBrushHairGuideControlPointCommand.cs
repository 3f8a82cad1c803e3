/*
 * Records an undoable move of one cylinder control point on a brush hair group's guide. The first
 * roll-forward deep-clones the group as the before-state, writes the raw and offset points at the
 * chosen cylinder index and asks the model to rebuild; the resulting mesh is passed along in the
 * guide notification. While dragging, continue commands merge in, each overwriting the same index
 * with newer points. Flush then snapshots the group as the after-state, so a later redo restores
 * that clone instead of recomputing, and rollback restores the before-state clone.
 */
using System;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Guide;
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class MoveBrushHairGuideControlPointCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// Identifies the target: which brush hair group, and which entry in its guide's raw and
        /// offset cylinder point lists.
        /// </summary>
        public sealed class Parameter
        {
            public readonly BrushHairGroupPath hairGroupPath;
            public readonly Int32 cylinderIndex;

            public Parameter(BrushHairGroupPath hairGroupPath, Int32 cylinderIndex)
            {
                this.hairGroupPath = hairGroupPath;
                this.cylinderIndex = cylinderIndex;
            }
        }

        private readonly Parameter parameter;

        ///
        /// This always holds the latest state of modifications.
        ///
        private CylinderPointSet cylinderPointSet;

        // private

        private sealed class Memento
        {
            /// <summary>
            /// Deep clone taken before the first change; every rollback restores a copy of it.
            /// </summary>
            public BrushHairGroup hairGroupBefore;
            /// <summary>
            /// Filled only by Flush; while it is null, roll-forward recomputes the point edit from
            /// cylinderPointSet.
            /// </summary>
            public BrushHairGroup hairGroupAfter;
        }

        private Memento memento;

        // constructors

        public MoveBrushHairGuideControlPointCommand(Parameter parameter, CylinderPointSet cylinderPointSet)
        {
            this.parameter = parameter;

            this.cylinderPointSet = cylinderPointSet;
        }

        // override

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
        {
            // Undo before any roll-forward or Flush has no snapshot to restore and throws.
            if (memento == null) { throw new InvalidOperationException(); }

            model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);

            // Cloned again so the stored before-state survives further redo and undo cycles
            // unchanged.
            model.SetBrushHairGroup(parameter.hairGroupPath, memento.hairGroupBefore.CloneSpecificDeep());

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(
                    parameter.hairGroupPath.TransferableId, TransferableContentType.HairGuide,
                    new HairGuideUpdatedEventArgs(parameter.hairGroupPath, null));
            eventNotifier.NotifyTransferableContentUpdated(
                    parameter.hairGroupPath.TransferableId, TransferableContentType.HairStrand,
                    new HairStrandUpdatedEventArgs(parameter.hairGroupPath, null)); // hairGuideId is not null.
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
        {
            var hairGroup = model.GetBrushHairGroup(parameter.hairGroupPath);

            // Create memento for rollback command.
            if (memento == null)
            {
                memento = new Memento { hairGroupBefore = hairGroup.CloneSpecificDeep() };
            }

            // Run Command.

            UnresolvedMesh mesh = null;
            // Redo after Flush restores the whole frozen group; no mesh is produced, so the guide
            // notification carries null.
            if (memento.hairGroupAfter != null)
            {
                model.SetBrushHairGroup(parameter.hairGroupPath, memento.hairGroupAfter.CloneSpecificDeep());
            }
            else
            {
                // The guide is edited in place on the live group only after the before-snapshot
                // was cloned, so the snapshot keeps the old points.
                var guide = hairGroup.Guide;
                guide.RawCylinderPoints[parameter.cylinderIndex] = cylinderPointSet.raw; // Can cause throwing ArgumentOutOfRangeException.
                guide.OffsetCylinderPoints[parameter.cylinderIndex] = cylinderPointSet.offset; // Can cause throwing ArgumentOutOfRangeException.
                model.SetBrushHairGuideCylinderPoint(parameter.hairGroupPath, out mesh); // This causes UnresolvedMesh generation.
            }

            model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(
                    parameter.hairGroupPath.TransferableId, TransferableContentType.HairGuide,
                    new HairGuideUpdatedEventArgs(parameter.hairGroupPath, mesh));
            eventNotifier.NotifyTransferableContentUpdated(
                    parameter.hairGroupPath.TransferableId, TransferableContentType.HairStrand,
                    new HairStrandUpdatedEventArgs(parameter.hairGroupPath, null)); // hairGuideId is not null.

            return true;
        }

        /// <summary>
        /// Freezes the current group as the after-state. If no roll-forward has taken a
        /// before-state yet, the current group is used for both, and undo and redo would then leave
        /// it unchanged.
        /// </summary>
        public override void Flush(Context.HistoryManagerContext context, Model model, Context.IEventNotifier eventNotifier) {
            var hairGroup = model.GetBrushHairGroup(parameter.hairGroupPath);

            if (memento == null) {
                memento = new Memento { hairGroupBefore = hairGroup.CloneSpecificDeep() };
            }

            memento.hairGroupAfter = hairGroup.CloneSpecificDeep();
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Only the matching continue command is absorbed; another move command, even one for
            // the same point, is not merged here.
            return command is MoveBrushHairGuideControlPointContinueCommand;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
        {
            var hairGroup = model.GetBrushHairGroup(parameter.hairGroupPath);

            // A command of any other type throws InvalidOperationException, after the model lookup
            // has already run.
            if (!(command is MoveBrushHairGuideControlPointContinueCommand continueCommand)) { throw new InvalidOperationException(); }

            // Keeps the newest points so that a redo before Flush writes the final position, not
            // the first one.
            cylinderPointSet = continueCommand.cylinderPointSet;

            var guide = hairGroup.Guide;
            guide.RawCylinderPoints[parameter.cylinderIndex] = cylinderPointSet.raw; // Can cause throwing ArgumentOutOfRangeException.
            guide.OffsetCylinderPoints[parameter.cylinderIndex] = cylinderPointSet.offset; // Can cause throwing ArgumentOutOfRangeException.
            model.SetBrushHairGuideCylinderPoint(parameter.hairGroupPath, out var mesh); // This causes UnresolvedMesh generation.

            model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);

            // Unlike roll-forward, a merge raises only the guide notification and not the strand
            // one.
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(
                    parameter.hairGroupPath.TransferableId, TransferableContentType.HairGuide,
                    new HairGuideUpdatedEventArgs(parameter.hairGroupPath, mesh));

            return true;
        }

        public override String ToString() => $"{GetType()} ()";
    }
}
