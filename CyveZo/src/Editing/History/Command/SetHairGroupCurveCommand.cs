/*
 * Undoable replacement of a hair group's width curve. The curve lives in the transferable's common
 * Curves collection, keyed by the HairWidthCurveId in the group's hair parameter set. Each of the
 * three entry points finds that id by checking whether the group is a brush or procedural hair
 * group, and throws for any other kind. The first roll-forward keeps a CloneDeep of the stored
 * curve in a Memento, and undo writes a fresh clone of it back. A merge with another command for
 * an equal hair group path takes over its curve but keeps the original memento.
 */
using System;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;
using Curve = CyveZo.Common.Types.Curve;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetHairGroupCurveCommand : LegacySyncCommandBase
    {
        private readonly IHairGroupPath hairGroupPath;
        /// <summary>
        /// Not readonly because a merge replaces it with the merged command's curve.
        /// </summary>
        private Curve curve;

        private Memento memento;

        public SetHairGroupCurveCommand(IHairGroupPath hairGroupPath, Curve curve)
        {
            this.hairGroupPath = hairGroupPath;
            this.curve = curve;
        }


        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            if (memento is null)
                throw new InvalidOperationException();

            var hairGroup = model.GetHairGroup(hairGroupPath);
            var curves = model.Transferables[hairGroupPath.TransferableId].Collection.Common.Curves;

            string hairWidthCurveId;
            // The width curve id is in the same place for both supported group types but is
            // reached through different ParameterSet types, hence the switch; any other group type
            // throws a bare Exception.
            switch (hairGroup)
            {
                case BrushHairGroup brushHairGroup:
                    hairWidthCurveId = brushHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;
                case ProceduralHairGroup proceduralHairGroup:
                    hairWidthCurveId = proceduralHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;
                default:
                    throw new Exception();
            }

            // Hands the model a new clone instead of the memento's own object, so edits to the
            // model's curve after undo don't reach the saved copy, and later undos start from the
            // same value.
            curves[hairWidthCurveId].Value = memento.curve.CloneDeep();

            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);

            // Undo raises only the HairStrand event and passes false as the second flag;
            // roll-forward and merge also send HairGroupChildren and pass true.
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath));
            eventNotifier.NotifyNeedsUpdate(false, false);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            var hairGroup = model.GetHairGroup(hairGroupPath);
            var curves = model.Transferables[hairGroupPath.TransferableId].Collection.Common.Curves;

            string hairWidthCurveId;
            switch (hairGroup)
            {
                case BrushHairGroup brushHairGroup:
                    hairWidthCurveId = brushHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;
                case ProceduralHairGroup proceduralHairGroup:
                    hairWidthCurveId = proceduralHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;
                default:
                    throw new Exception();
            }

            // Captured after the id is found and before the write, and only once, so later redos
            // keep the curve from before the first application.
            if (memento is null)
                memento = new Memento {curve = curves[hairWidthCurveId].Value.CloneDeep()};

            // The command's own curve object is assigned without cloning, so the model holds the
            // same reference as this command.
            curves[hairWidthCurveId].Value = curve;

            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupChildren);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath));

            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command) => command is SetHairGroupCurveCommand && Equals(((SetHairGroupCurveCommand) command).hairGroupPath, hairGroupPath);

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            // The direct cast relies on IsMergableWith having accepted the command; any other type
            // throws InvalidCastException here.
            curve = ((SetHairGroupCurveCommand) command).curve;

            var hairGroup = model.GetHairGroup(hairGroupPath);
            var curves = model.Transferables[hairGroupPath.TransferableId].Collection.Common.Curves;
            string hairWidthCurveId;
            switch (hairGroup)
            {
                case BrushHairGroup brushHairGroup:
                    hairWidthCurveId = brushHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;
                case ProceduralHairGroup proceduralHairGroup:
                    hairWidthCurveId = proceduralHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;
                default:
                    throw new Exception();
            }

            curves[hairWidthCurveId].Value = curve;

            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupChildren);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath));

            return true;
        }

        /// <summary>
        /// Prints only the type name and empty parentheses; neither the path nor the curve appears.
        /// </summary>
        public override string ToString() => $"{GetType()} ()";

        private sealed class Memento
        {
            public Curve curve;
        }
    }
}
