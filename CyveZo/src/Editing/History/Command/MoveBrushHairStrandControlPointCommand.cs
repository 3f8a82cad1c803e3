/*
 * Records an undoable move of one control point of a brush hair strand, identified by strand path
 * and point index. On the first roll-forward the group is deep-cloned as the before-state. If the
 * strand sits in a paired grouplet, that grouplet is replaced in the group by two unpaired
 * grouplets, and the memento keeps their ids because the original grouplet id no longer resolves.
 * The point is then overwritten with the new position, normal and a de-offset UV. Continue
 * commands merge in to update the same point while dragging, Flush freezes the after-state for
 * redo, and rollback restores the before-state clone.
 */
using System;
using System.Linq;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class MoveBrushHairStrandControlPointCommand : LegacySyncCommandBase
    {
        private readonly BrushHairStrandPath hairStrandPath;
        private readonly Int32 pointIndex;

        ///
        /// This always holds the latest state of modifications.
        ///
        private ControlPoint controlPoint;

        // private

        private sealed class Memento
        {
            public BrushHairGroup hairGroupBefore;
            public BrushHairGroup hairGroupAfter;
            /// <summary>
            /// Set only when a paired grouplet was split; if both stay null, the strand's original
            /// grouplet is still in place.
            /// </summary>
            public String grouplet0Id;
            public String grouplet1Id;
        }

        private Memento memento;

        // constructors

        public MoveBrushHairStrandControlPointCommand(BrushHairStrandPath hairStrandPath, Int32 pointIndex, ControlPoint initialControlPoint)
        {
            this.hairStrandPath = hairStrandPath;
            this.pointIndex = pointIndex;

            controlPoint = initialControlPoint;
        }

        // override

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
        {
            // Undo needs the before-snapshot from an earlier roll-forward or Flush.
            if (memento == null) { throw new InvalidOperationException(); }

            model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.hairGroupBefore.CloneSpecificDeep());

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.Anything);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
        {
            var hairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
            // Read before any split, so the switch below sees the grouplet type as it is stored in
            // the model.
            var hairGrouplet = model.GetBrushHairGrouplet(hairStrandPath.HairGroupletPath);

            // Create memento for rollback command.
            if (memento == null)
            {
                memento = new Memento { hairGroupBefore = hairGroup.CloneSpecificDeep() };
            }

            // Run Command.

            var isHairGroupAttributesUpdated = false;

            // Null until Flush; after Flush, a redo takes the else branch and restores the frozen
            // group wholesale.
            if (memento.hairGroupAfter == null)
            {
                BrushHair hair;
                BrushHairGrouplet grouplet0, grouplet1;
                switch (hairGrouplet.GroupletType)
                {
                    // An unpaired grouplet needs no change to the group layout, so only the
                    // strand-level notification is raised below.
                    case BrushHairGroupletType.UnpairedGrouplet:
                        isHairGroupAttributesUpdated = false;
                        break;
                    // Splitting changes the group's children, so the wider Anything notification
                    // is raised below.
                    case BrushHairGroupletType.PairedGrouplet:
                        (grouplet0, grouplet1) = hairGrouplet.PairedGrouplet.BreakIntoUnpairedGrouplets(hairStrandPath.HairGroupletId, hairStrandPath.HairStrandId);
                        memento.grouplet0Id = grouplet0.Id;
                        memento.grouplet1Id = grouplet1.Id;

                        // The old grouplet is removed by id before the two halves are added;
                        // afterwards the strand is reachable only through the ids stored in the
                        // memento.
                        hairGroup.Remove(hairStrandPath.HairGroupletId);
                        hairGroup.Add(grouplet0);
                        hairGroup.Add(grouplet1);

                        isHairGroupAttributesUpdated = true;
                        break;
                    default:
                        throw new InvalidOperationException();
                }

                hair = GetDividedBrushHairWithMemento(hairGroup, hairStrandPath, memento);

                // The UV is not copied as given but converted through HairDeoffsetUvUtil, using
                // the group's and the strand's hair parameter sets.
                hair.ControlPoints[pointIndex] = new ControlPoint
                {
                    Point = controlPoint.Point,
                    Normal = controlPoint.Normal,
                    Uv = HairDeoffsetUvUtil.DeoffsetUv(controlPoint.Uv, hairGroup.ParameterSet.HairParameterSet, hair.ParameterSet.HairParameterSet)
                };

                hair.ControlPoints = hair.ControlPoints.ToList(); // just to rebuild hash
            }
            else
            {
                // No split is repeated here: the frozen group already has whatever grouplet layout
                // existed when Flush ran.
                model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.hairGroupAfter.CloneSpecificDeep());
                isHairGroupAttributesUpdated = true;
            }

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);
            if (isHairGroupAttributesUpdated)
            {
                eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.Anything);
            }
            else
            {
                eventNotifier.NotifyTransferableContentUpdated(
                        hairStrandPath.TransferableId, TransferableContentType.HairStrand,
                        new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
            }

            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            return command is MoveBrushHairStrandControlPointContinueCommand;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
        {
            var hairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
            // Relies on the memento created by roll-forward to find the strand, including the case
            // where its grouplet was split.
            var hair = GetDividedBrushHairWithMemento(hairGroup, hairStrandPath, memento);

            // A direct cast, so any other command type throws InvalidCastException here;
            // IsMergableWith admits only the continue command.
            var continueCommand = (MoveBrushHairStrandControlPointContinueCommand)command;

            // Keeps the latest point so that a redo before Flush applies the final drag position.
            controlPoint = continueCommand.controlPoint;

            hair.ControlPoints[pointIndex] = new ControlPoint
            {
                Point = controlPoint.Point,
                Normal = controlPoint.Normal,
                Uv = HairDeoffsetUvUtil.DeoffsetUv(controlPoint.Uv, hairGroup.ParameterSet.HairParameterSet, hair.ParameterSet.HairParameterSet)
            };
            hair.ControlPoints = hair.ControlPoints.ToList(); // just to rebuild hash

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);
            // Only a strand notification is raised: any split already happened during
            // roll-forward, which raised the wider one.
            eventNotifier.NotifyTransferableContentUpdated(
                    hairStrandPath.TransferableId, TransferableContentType.HairStrand,
                    new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));

            return true;
        }

        /// <summary>
        /// Snapshots the live group as the after-state. When no roll-forward ran earlier, before
        /// and after are the same state.
        /// </summary>
        public override void Flush(Context.HistoryManagerContext context, Model model, Context.IEventNotifier eventNotifier) {
            var hairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
            if (memento == null) {
                memento = new Memento { hairGroupBefore = hairGroup.CloneSpecificDeep() };
            }
            memento.hairGroupAfter = hairGroup.CloneSpecificDeep();
        }

        public override String ToString() => $"{GetType()} ()";

        // private

        private static BrushHair GetDividedBrushHairWithMemento(BrushHairGroup hairGroup, BrushHairStrandPath hairStrandPath, Memento memento)
        {
            // Example: a paired grouplet was split into grouplets A and B. If A's hair id equals
            // the strand id, A's hair is returned; otherwise B's is returned without checking it.
            if (memento.grouplet0Id != null && memento.grouplet1Id != null)
            {
                var hair0 = hairGroup.ChildrenMap[memento.grouplet0Id].UnpairedGrouplet.Hair;
                var hair1 = hairGroup.ChildrenMap[memento.grouplet1Id].UnpairedGrouplet.Hair;

                if (hair0.Id == hairStrandPath.HairStrandId)
                    return hair0;
                else
                    return hair1;
            }
            else
            {
                // With no split recorded, the strand is looked up through its original grouplet
                // id.
                return hairGroup.ChildrenMap[hairStrandPath.HairGroupletId].UnpairedGrouplet.Hair;
            }
        }
    }
}
