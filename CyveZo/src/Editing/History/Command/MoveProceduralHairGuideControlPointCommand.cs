/*
 * Moves one cylinder point of a procedural hair guide. The path and cylinder index are fixed in a
 * Parameter, and the point set can be replaced by merged
 * MoveProceduralHairGuideControlPointContinueCommand instances during a drag. Only the
 * before-state is snapshotted, as a deep clone of the procedural hair group. Undo restores that
 * clone, and redo reapplies the latest point set through the model. Every forward run or merge
 * raises both a guide update and a strand update for the same group.
 */
using System;
using CyveZo.Common.Algorithm;
using CyveZo.Editing.History.Command;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Guide;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.Restorable;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
    public sealed class MoveProceduralHairGuideControlPointCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// The fixed target of the edit: which procedural hair group, and which cylinder of its
        /// guide, receives the point set.
        /// </summary>
        public sealed class Parameter
        {
            public readonly ProceduralHairGroupPath hairGroupPath;
            public readonly int cylinderIndex;

            public Parameter(ProceduralHairGroupPath hairGroupPath, int cylinderIndex)
            {
                this.hairGroupPath = hairGroupPath;
                this.cylinderIndex = cylinderIndex;
            }
        }
        readonly Parameter parameter;

        /// <summary>
        /// The point set to apply; it is overwritten on each merge, so after a drag of A, then B,
        /// then C, a redo applies C.
        /// </summary>
        CylinderPointSet cylinderPointSet;

        /// <summary>
        /// Null until the first forward run; it holds a single snapshot because redo recomputes the
        /// edit rather than restoring an after-state.
        /// </summary>
        Memento memento;

        sealed class Memento
        {
            public ProceduralHairGroup proceduralHairGroup;
        }

        public MoveProceduralHairGuideControlPointCommand(Parameter parameter, CylinderPointSet cylinderPointSet)
        {
            this.parameter = parameter;
            this.cylinderPointSet = cylinderPointSet;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            if (memento == null)
            {
                // Undo before any forward run has no snapshot to restore.
                throw new InvalidOperationException();
            }

            model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);
            // A clone of the snapshot is installed so the memento stays intact for later undos.
            model.SetProceduralHairGroup(parameter.hairGroupPath, memento.proceduralHairGroup.CloneSpecificDeep());

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId, TransferableContentType.HairGuide, new HairGuideUpdatedEventArgs(parameter.hairGroupPath));
            // Rollback sends no unresolved mesh with the guide event, whereas forward runs and
            // merges pass the one reported by the model.
            eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(parameter.hairGroupPath));
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            var proceduralHairGroup = model.GetProceduralHairGroup(parameter.hairGroupPath);
            
            if (memento == null)
            {
                // The clone is taken before the cylinder point changes and only once, so repeated
                // redo and undo cycles return to the state before the drag.
                memento = new Memento
                {
                    proceduralHairGroup = proceduralHairGroup.CloneSpecificDeep()
                };
            }

            UnresolvedMesh unresolvedMesh;
            // The model applies the points to the guide cylinder and reports an unresolved mesh
            // through the out parameter, which is then forwarded in the guide update event.
            model.SetProceduralHairGuideCylinderPoint(parameter.hairGroupPath, parameter.cylinderIndex, cylinderPointSet, out unresolvedMesh);

            model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId, TransferableContentType.HairGuide, new HairGuideUpdatedEventArgs(parameter.hairGroupPath, unresolvedMesh));
            eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(parameter.hairGroupPath));

            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Merging lets one drag stay a single history entry however many continue commands
            // arrive.
            return command is MoveProceduralHairGuideControlPointContinueCommand;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            var proceduralHairGroup = model.GetProceduralHairGroup(parameter.hairGroupPath);

            var continueCommand = command as MoveProceduralHairGuideControlPointContinueCommand;

            // A checked cast that throws if a different command type is passed to the merge.
            if (continueCommand == null)
            {
                throw new InvalidOperationException();
            }

            // Stored before it is applied, so redo after an undo applies this newest set.
            this.cylinderPointSet = continueCommand.cylinderPointSet;

            UnresolvedMesh unresolvedMesh;
            model.SetProceduralHairGuideCylinderPoint(parameter.hairGroupPath, parameter.cylinderIndex, cylinderPointSet, out unresolvedMesh);

            model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId, TransferableContentType.HairGuide, new HairGuideUpdatedEventArgs(parameter.hairGroupPath, unresolvedMesh));
            eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(parameter.hairGroupPath));

            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ()";
        }
    }
}
