/*
 * Moves one control point of a brush hair strand and, when the strand belongs to a paired
 * grouplet, also moves the matching point of the opposite strand. A drag starts with this command
 * and continues with MoveMirroredBrushHairStrandControlPointContinueCommand instances merged into
 * it, each replacing the stored target points and editing the model again. The memento holds deep
 * clones of the whole hair group. The before-state is taken on the first forward run, and the
 * after-state is taken in Flush. Undo swaps in the before-state, and redo after Flush swaps in the
 * after-state rather than replaying the edit.
 */
using System;
using System.Linq;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class MoveMirroredBrushHairStrandControlPointCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// The strand path locates the group, the grouplet and the strand, and the index selects
        /// the entry replaced in the strand's control point list; the same index is used on the
        /// opposite strand of a pair.
        /// </summary>
        readonly BrushHairStrandPath hairStrandPath;
        readonly int pointIndex;

        /// <summary>
        /// The latest requested positions, before the uv conversion; each merged continue command
        /// overwrites them, so a forward run without a saved after-state applies the last dragged
        /// position.
        /// </summary>
        ControlPoint controlPoint;
        ControlPoint mirroredControlPoint;

        /// <summary>
        /// Null until the first forward run or Flush, which create it; undo with no memento has
        /// nothing to restore.
        /// </summary>
        Memento memento;

        sealed class Memento
        {
            public BrushHairGroup hairGroupBefore;
            public BrushHairGroup hairGroupAfter;
        }

        public MoveMirroredBrushHairStrandControlPointCommand(BrushHairStrandPath hairStrandPath, int pointIndex, ControlPoint initialControlPoint, ControlPoint initialMirroredControlPoint)
        {
            this.hairStrandPath = hairStrandPath;
            this.pointIndex = pointIndex;
            this.controlPoint = initialControlPoint;
            this.mirroredControlPoint = initialMirroredControlPoint;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            if (memento == null)
            {
                throw new InvalidOperationException();
            }

            // Installs a fresh clone rather than the memento's own instance, so later edits to the
            // model cannot alter the snapshot and repeated undos restore the same state.
            model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.hairGroupBefore.CloneSpecificDeep());

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairStrandPath.HairGroupPath));
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            var hairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
            var groulet = model.GetBrushHairGrouplet(hairStrandPath.HairGroupletPath);

            // Taken before the switch below mutates the strand, and only once, so later redos keep
            // the original before-state.
            if (memento == null)
            {
                memento = new Memento
                {
                    hairGroupBefore = hairGroup.CloneSpecificDeep()
                };
            }

            // Until Flush records an after-state, the edit is recomputed from the stored points;
            // after that, redo replaces the whole group with a clone of the saved result.
            if (memento.hairGroupAfter == null)
            {
                switch (groulet.GroupletType)
                {
                    case BrushHairGroupletType.UnpairedGrouplet:
                        {
                            // In an unpaired grouplet only this strand changes, and
                            // mirroredControlPoint is ignored.
                            var hair = groulet.UnpairedGrouplet.Hair;
                            // Only the entry at pointIndex is replaced; ToList then assigns the
                            // property a new list holding the same points.
                            hair.ControlPoints[pointIndex] = DeoffsetUv(controlPoint, hairGroup, hair);
                            hair.ControlPoints = hair.ControlPoints.ToList();
                            break;
                        }
                    case BrushHairGroupletType.PairedGrouplet:
                        {
                            // Both strands of the pair are written at the same index: this strand
                            // gets controlPoint and its opposite gets mirroredControlPoint, each
                            // converted with its own strand's parameter set.
                            var hair = groulet.PairedGrouplet.FindHairStrand(hairStrandPath.HairStrandId);
                            hair.ControlPoints[pointIndex] = DeoffsetUv(controlPoint, hairGroup, hair);
                            hair.ControlPoints = hair.ControlPoints.ToList();

                            var oppositeHair = groulet.PairedGrouplet.FindOppositeHairStrand(hairStrandPath.HairStrandId);
                            oppositeHair.ControlPoints[pointIndex] = DeoffsetUv(mirroredControlPoint, hairGroup, oppositeHair);
                            oppositeHair.ControlPoints = oppositeHair.ControlPoints.ToList();
                            break;
                        }
                    default:
                        throw new InvalidOperationException();
                }
            }
            else
            {
                model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.hairGroupAfter.CloneSpecificDeep());
            }

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);
            // Forward runs and merges pass true as the second argument, while rollback passes
            // false.
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairStrandPath.HairGroupPath));

            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Only continue commands merge, so a start command plus any number of continue
            // commands forms one history entry.
            return command is MoveMirroredBrushHairStrandControlPointContinueCommand;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            var hairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
            var groulet = model.GetBrushHairGrouplet(hairStrandPath.HairGroupletPath);

            // A direct cast, since IsMergableWith has already limited merges to this type.
            var continueCommand = (MoveMirroredBrushHairStrandControlPointContinueCommand)command;

            // Keeping the newest points means a redo before Flush applies the final drag position;
            // the memento is left alone here, and Flush records the result.
            this.controlPoint = continueCommand.controlPoint;
            this.mirroredControlPoint = continueCommand.mirroredControlPoint;

            switch (groulet.GroupletType)
            {
                case BrushHairGroupletType.UnpairedGrouplet:
                    {
                        var hair = groulet.UnpairedGrouplet.Hair;
                        hair.ControlPoints[pointIndex] = DeoffsetUv(controlPoint, hairGroup, hair);
                        hair.ControlPoints = hair.ControlPoints.ToList();
                        break;
                    }
                case BrushHairGroupletType.PairedGrouplet:
                    {
                        var hair = groulet.PairedGrouplet.FindHairStrand(hairStrandPath.HairStrandId);
                        hair.ControlPoints[pointIndex] = DeoffsetUv(controlPoint, hairGroup, hair);
                        hair.ControlPoints = hair.ControlPoints.ToList();

                        var oppositeHair = groulet.PairedGrouplet.FindOppositeHairStrand(hairStrandPath.HairStrandId);
                        oppositeHair.ControlPoints[pointIndex] = DeoffsetUv(mirroredControlPoint, hairGroup, oppositeHair);
                        oppositeHair.ControlPoints = oppositeHair.ControlPoints.ToList();
                        break;
                    }
                default:
                    throw new InvalidOperationException();
            }

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairStrandPath.HairGroupPath));

            return true;
        }

        static ControlPoint DeoffsetUv(ControlPoint controlPoint, BrushHairGroup brushHairGroup, BrushHair brushHair)
        {
            // Point and Normal are copied unchanged; only Uv goes through HairDeoffsetUvUtil with
            // the group's and the strand's hair parameter sets, and a new ControlPoint is
            // returned, leaving the input untouched.
            var deoffsetUv = HairDeoffsetUvUtil.DeoffsetUv(controlPoint.Uv, brushHairGroup.ParameterSet.HairParameterSet, brushHair.ParameterSet.HairParameterSet);
            return new ControlPoint
            {
                Point = controlPoint.Point,
                Normal = controlPoint.Normal,
                Uv = deoffsetUv
            };
        }

        public override void Flush(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            // Records the current group as the after-state once the start command and its merges
            // have run; if no forward run created the memento, the before and after snapshots are
            // the same state.
            var hairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);

            if (memento == null)
            {
                memento = new Memento
                {
                    hairGroupBefore = hairGroup.CloneSpecificDeep()
                };
            }

            memento.hairGroupAfter = hairGroup.CloneSpecificDeep();
        }

        public override string ToString()
        {
            return $"{GetType()} ()";
        }
    }
}
