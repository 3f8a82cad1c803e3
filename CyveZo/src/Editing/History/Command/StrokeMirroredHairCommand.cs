/*
 * Records one mirrored hair stroke as an undoable command. The first guide point pair starts two
 * parallel control point lists, and each merged StrokeMirroredHairContinueCommand appends one more
 * pair. Once two points exist, the command adds a paired grouplet with one strand per side to the
 * brush hair group, plus an optional width curve per strand, and from then on it only rewrites
 * those strands' control points. The Memento keeps deep copies of the group from before the stroke
 * and, after Flush, from after it, along with the added curve ids, so undo and redo swap whole
 * group snapshots instead of replaying points. The expected order is RollForwardSync, any number
 * of merges, then Flush.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    using M = Protobuf.LocalizedString;

    public sealed class StrokeMirroredHairCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// The two guide points are only stored here and become control points on the first
        /// RollForwardSync; the two names label the primary strand and its mirrored twin.
        /// </summary>
        public StrokeMirroredHairCommand(StrokeHairParameter parameter, HairGuidePoint hairGuidePoint,
            HairGuidePoint mirroredHairGuidePoint, M name, M nameMirrored)
        {
            this.parameter = parameter;
            initialHairGuidePoint = hairGuidePoint;
            initialMirroredHairGuidePoint = mirroredHairGuidePoint;
            this.name = name;
            this.nameMirrored = nameMirrored;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            IEventNotifier eventNotifier)
        {
            // Undo needs the before snapshot, which exists only after RollForwardSync or Flush has
            // run at least once.
            if (memento == null)
            {
                throw new InvalidOperationException();
            }

            // A clone is installed so the memento's snapshot stays unchanged and can serve every
            // later undo.
            model.SetBrushHairGroup(parameter.hairGroupPath, memento.brushHairGroupBefore.CloneSpecificDeep());

            // Each curve id is set only when this stroke created strands from a width curve, so
            // only curves this command added are removed; the restored group no longer holds the
            // strands that used them.
            if (memento.addedHairWidthCurveId != null)
            {
                model.Transferables[parameter.hairGroupPath.TransferableId].Collection.Common
                    .RemoveCurve(memento.addedHairWidthCurveId);
            }

            if (memento.addedMirroredHairWidthCurveId != null)
            {
                model.Transferables[parameter.hairGroupPath.TransferableId].Collection.Common
                    .RemoveCurve(memento.addedMirroredHairWidthCurveId);
            }

            model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId,
                TransferableContentType.Anything, null);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo,
            Model model, IEventNotifier eventNotifier)
        {
            // The group is read before anything changes, so the before snapshot taken below is the
            // state prior to this stroke.
            var brushHairGroup = model.GetBrushHairGroup(parameter.hairGroupPath);

            // The memento is null only on first execution; on redo it already holds the before
            // snapshot, which must not be overwritten.
            if (memento == null)
            {
                memento = new Memento
                {
                    brushHairGroupBefore = brushHairGroup.CloneSpecificDeep()
                };
            }

            // Only Flush sets brushHairGroupAfter, so null here means first execution and the
            // stroke starts from the initial guide points; otherwise this is a redo after an undo.
            if (memento.brushHairGroupAfter == null)
            {
                // Position and normal are copied as they are, while the UV goes through DeoffsetUv
                // with the group's current hair parameter set and the brush's.
                hairPoints.Add(new ControlPoint
                {
                    Point = initialHairGuidePoint.position,
                    Normal = initialHairGuidePoint.normal,
                    Uv = Common.Algorithm.HairDeoffsetUvUtil.DeoffsetUv(initialHairGuidePoint.uv,
                        brushHairGroup.ParameterSet.HairParameterSet, parameter.brushHairParameterSet.HairParameterSet)
                });
                // The mirrored list gets its point in the same step, so both lists keep the same
                // length, which the merge step relies on when it removes by index.
                mirroredHairPoints.Add(new ControlPoint
                {
                    Point = initialMirroredHairGuidePoint.position,
                    Normal = initialMirroredHairGuidePoint.normal,
                    Uv = Common.Algorithm.HairDeoffsetUvUtil.DeoffsetUv(initialMirroredHairGuidePoint.uv,
                        brushHairGroup.ParameterSet.HairParameterSet, parameter.brushHairParameterSet.HairParameterSet)
                });
            }
            else
            {
                // UndoされていたAddCurveとAddHairStrandをRecoverする

                if (memento.addedHairWidthCurveId != null)
                {
                    // The curve comes back under its saved id so the restored strand's
                    // HairWidthCurveId resolves again; its value is a fresh copy of
                    // memento.addedCurve.
                    model.Transferables[parameter.hairGroupPath.TransferableId].Collection.Common.AddCurve(
                        new Curve
                        {
                            Id = memento.addedHairWidthCurveId,
                            Name = new M {UserDefinedString = "Hair Width Curve"},
                            Value = memento.addedCurve.CloneDeep()
                        });
                }

                // The mirrored curve is rebuilt from the same memento.addedCurve, since both
                // curves were created from one width curve.
                if (memento.addedMirroredHairWidthCurveId != null)
                {
                    model.Transferables[parameter.hairGroupPath.TransferableId].Collection.Common.AddCurve(
                        new Curve
                        {
                            Id = memento.addedMirroredHairWidthCurveId,
                            Name = new M {UserDefinedString = "Hair Width Curve"},
                            Value = memento.addedCurve.CloneDeep()
                        });
                }

                // Installing the after snapshot brings back both strands with their final control
                // points, so no merged points need replaying.
                model.SetBrushHairGroup(parameter.hairGroupPath, memento.brushHairGroupAfter.CloneSpecificDeep());
            }

            model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);

            // On first execution both strand paths are still null, so this event fires only on
            // redo, listing the two strand ids as added and none as removed.
            if (addedHairStrandPath != null && addedMirroredHairStrandPath != null)
            {
                eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId,
                    TransferableContentType.HairGroupChildren,
                    new HairGroupChildrenUpdatedEventArgs(parameter.hairGroupPath,
                        new[] {addedHairStrandPath.HairStrandId, addedMirroredHairStrandPath.HairStrandId},
                        Array.Empty<string>()));
            }

            // True only once strands exist, so the first execution returns false because strands
            // are created in the merge step.
            return addedHairStrandPath != null || addedMirroredHairStrandPath != null;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Only the continuation command of a mirrored stroke can be folded into this one.
            return command is StrokeMirroredHairContinueCommand;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command,
            Model model, IEventNotifier eventNotifier)
        {
            if (!(command is StrokeMirroredHairContinueCommand strokCommand))
            {
                throw new InvalidOperationException();
            }

            BrushHairGroup curBrushHairGroup = model.GetBrushHairGroup(parameter.hairGroupPath);

            int hairCount = hairPoints.Count;
            // Thinning: if the last two stored points are closer than brushSamplingInterval, the
            // last one is dropped and the incoming point takes its place. For example, with A, B
            // stored and B within the interval of A, an incoming C leaves A, C. The distance is
            // measured between stored points, never against the incoming one.
            if (2 <= hairCount && (hairPoints[hairCount - 2].Point - hairPoints[hairCount - 1].Point).magnitude <
                StrokeHairParameter.brushSamplingInterval)
            {
                // 連続して同じポイントを追加しない
                hairPoints.RemoveAt(hairCount - 1);
                // The same index is removed from the mirrored list, so the mirrored side follows
                // the primary side's thinning decision; this holds only because both lists always
                // have equal counts.
                mirroredHairPoints.RemoveAt(hairCount - 1);
            }

            // 制御点を追加する
            hairPoints.Add(new ControlPoint
            {
                Point = strokCommand.hairGuidePoint.position,
                Normal = strokCommand.hairGuidePoint.normal,
                Uv = Common.Algorithm.HairDeoffsetUvUtil.DeoffsetUv(strokCommand.hairGuidePoint.uv,
                    curBrushHairGroup.ParameterSet.HairParameterSet, parameter.brushHairParameterSet.HairParameterSet)
            });

            // The mirrored point gets the same UV conversion as its twin, keeping the two lists
            // aligned index by index.
            mirroredHairPoints.Add(new ControlPoint
            {
                Point = strokCommand.mirroredHairGuidePoint.position,
                Normal = strokCommand.mirroredHairGuidePoint.normal,
                Uv = Common.Algorithm.HairDeoffsetUvUtil.DeoffsetUv(strokCommand.mirroredHairGuidePoint.uv,
                    curBrushHairGroup.ParameterSet.HairParameterSet, parameter.brushHairParameterSet.HairParameterSet)
            });

            // Set only in the call that creates the strands, so the children-updated event fires
            // once rather than on every later point.
            var notificationNeeded = false;

            // Strands are created on the first merge that leaves at least two points. With the
            // single initial point from RollForwardSync, that is the first merge. This needs the
            // memento that RollForwardSync created, because width curve ids are written into it.
            if (addedHairStrandPath == null || addedMirroredHairStrandPath == null)
            {
                // 毛束を作成する
                if (2 <= hairPoints.Count)
                {
                    // One id names the grouplet both strands live under, and each strand gets its
                    // own id; format "N" gives 32 hex digits without hyphens.
                    string id = Guid.NewGuid().ToString("N");
                    var hairGroupletPath = new BrushHairGroupletPath(parameter.hairGroupPath, id);
                    addedHairStrandPath = new BrushHairStrandPath(hairGroupletPath, Guid.NewGuid().ToString("N"));
                    addedMirroredHairStrandPath = new BrushHairStrandPath(hairGroupletPath, Guid.NewGuid().ToString("N"));

                    notificationNeeded = true;
                    // Each side gets its own deep copy of the brush parameter set so the two
                    // strands can refer to different width curves.
                    var brushHairParameterSet = parameter.brushHairParameterSet.CloneSpecificDeep();
                    var mirroredBrushHairParameterSet = parameter.brushHairParameterSet.CloneSpecificDeep();
                    // With a width curve, two curves are added to the transferable's common
                    // collection, one per strand. Their ids and one copy of the curve go into the
                    // memento so undo can remove them and redo can rebuild them.
                    if (parameter.hairWidthCurve != null)
                    {
                        memento.addedHairWidthCurveId = Guid.NewGuid().ToString("N");
                        memento.addedMirroredHairWidthCurveId = Guid.NewGuid().ToString("N");
                        memento.addedCurve = parameter.hairWidthCurve.CloneDeep();
                        var common = model.Transferables[parameter.hairGroupPath.TransferableId].Collection.Common;
                        common.AddCurve(new Curve
                        {
                            Id = memento.addedHairWidthCurveId,
                            Name = new M {UserDefinedString = "Hair Width Curve"},
                            Value = parameter.hairWidthCurve.CloneDeep()
                        });
                        common.AddCurve(new Curve
                        {
                            Id = memento.addedMirroredHairWidthCurveId,
                            Name = new M {UserDefinedString = "Hair Width Curve"},
                            Value = parameter.hairWidthCurve.CloneDeep()
                        });
                        brushHairParameterSet.HairParameterSet.HairWidthCurveId = memento.addedHairWidthCurveId;
                        mirroredBrushHairParameterSet.HairParameterSet.HairWidthCurveId =
                            memento.addedMirroredHairWidthCurveId;
                    }

                    // ToList hands the model a copy, so later appends or removals on hairPoints
                    // don't reach the strand until the next explicit update.
                    var brushHair = new BrushHair
                    {
                        Id = addedHairStrandPath.HairStrandId,
                        TransferElementInfo = null,
                        Name = new M(name),
                        IsVisible = true,
                        ParameterSet = brushHairParameterSet,
                        ControlPoints = hairPoints.ToList()
                    };

                    var mirroredBrushHair = new BrushHair
                    {
                        Id = addedMirroredHairStrandPath.HairStrandId,
                        TransferElementInfo = null,
                        Name = new M(nameMirrored),
                        IsVisible = true,
                        ParameterSet = mirroredBrushHairParameterSet,
                        ControlPoints = mirroredHairPoints.ToList()
                    };

                    // Hair0 is the primary strand and Hair1 the mirrored one, matching the order
                    // of the two lists.
                    var pairedBrushHairGrouplet = new PairedBrushHairGrouplet
                    {
                        Hair0 = brushHair,
                        Hair1 = mirroredBrushHair
                    };

                    // The grouplet uses the same id as the grouplet path built above, so both
                    // stored strand paths resolve to strands inside it.
                    var grouplet = BrushHairGrouplet.CreatePaired(id, null, pairedBrushHairGrouplet);
                    model.GetBrushHairGroup(parameter.hairGroupPath).Add(grouplet);
                }
            }
            else
            {
                // 作成済みの毛束を更新する
                model.GetBrushHairStrand(addedHairStrandPath).ControlPoints = hairPoints.ToList();
                // Each later merge replaces the whole control point list of both strands with
                // fresh copies, so a point dropped by thinning also disappears from the model.
                model.GetBrushHairStrand(addedMirroredHairStrandPath).ControlPoints = mirroredHairPoints.ToList();
            }

            model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);

            // notificationNeeded limits this event to the merge that created the strands.
            if (addedHairStrandPath != null && addedMirroredHairStrandPath != null && notificationNeeded)
            {
                eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId,
                    TransferableContentType.HairGroupChildren,
                    new HairGroupChildrenUpdatedEventArgs(parameter.hairGroupPath,
                        new[] {addedHairStrandPath.HairStrandId, addedMirroredHairStrandPath.HairStrandId},
                        Array.Empty<string>()));
            }

            eventNotifier.NotifyNeedsUpdate(false, true);

            // Same rule as RollForwardSync: true once strands exist.
            return addedHairStrandPath != null || addedMirroredHairStrandPath != null;
        }

        public override void Flush(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            var result = model.GetBrushHairGroup(parameter.hairGroupPath);

            // If Flush runs without a prior RollForwardSync, the before and after snapshots are
            // both taken from the current group.
            if (memento == null)
            {
                memento = new Memento
                {
                    brushHairGroupBefore = result.CloneSpecificDeep()
                };
            }

            // Storing the after snapshot switches later RollForwardSync calls to the redo branch,
            // so initial points aren't appended again.
            memento.brushHairGroupAfter = result.CloneSpecificDeep();
        }

        public override string ToString() => $"{GetType()} ()";

        private readonly StrokeHairParameter parameter;
        private readonly HairGuidePoint initialHairGuidePoint;
        private readonly HairGuidePoint initialMirroredHairGuidePoint;
        /// <summary>
        /// The two lists are parallel: entry i of mirroredHairPoints mirrors entry i of hairPoints.
        /// </summary>
        private readonly List<ControlPoint> hairPoints = new List<ControlPoint>();
        private readonly List<ControlPoint> mirroredHairPoints = new List<ControlPoint>();
        private readonly M name;
        private readonly M nameMirrored;

        /// <summary>
        /// Null until the first RollForwardSync or Flush.
        /// </summary>
        private Memento memento;

        /// <summary>
        /// Null until the strands are created. They stay set after undo, so redo can name the
        /// strands in its event.
        /// </summary>
        private BrushHairStrandPath addedHairStrandPath;
        private BrushHairStrandPath addedMirroredHairStrandPath;

        /// <summary>
        /// Holds everything undo and redo need: both group snapshots, the two added curve ids, and
        /// a single curve copy used to rebuild both curves.
        /// </summary>
        private sealed class Memento
        {
            public BrushHairGroup brushHairGroupBefore;
            public BrushHairGroup brushHairGroupAfter;
            public string addedHairWidthCurveId;
            public string addedMirroredHairWidthCurveId;
            public CyveZo.Common.Types.Curve addedCurve;
        }
    }
}
