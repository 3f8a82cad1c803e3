/*
 * Sets the width curve of one hair strand, which is either a BrushHair or a ProceduralHair, as an
 * undoable, mergeable step. The strand's parameter set points by id at a curve in its
 * transferable's common curve table. If the strand already has a curve id, that entry's value is
 * overwritten and a deep copy of the old value is kept for undo. If it has none, a new curve with
 * a fresh id is added and linked, and undo unlinks and removes it. The memento is built once, on
 * the first roll-forward, and reused by every later undo and redo.
 */
using System;
using CyveZo.Common.Types;
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using CyveZo.Common.TransferableTypes;

namespace CyveZo.Editing.History.Command
{
    //legacy
    public sealed class SetHairStrandCurveCommand : LegacySyncCommandBase
    {
        private readonly IHairStrandPath hairStrandPath;
        /// <summary>
        /// Not readonly, because a merge replaces it with the later command's curve.
        /// </summary>
        private Common.Types.Curve curve;

        /// <summary>
        /// Null until the first roll-forward. Exactly one of oldCurveId and newCurveId is then set:
        /// oldCurveId when the strand already had a curve, newCurveId when one had to be created.
        /// </summary>
        private Memento memento = null;

        public SetHairStrandCurveCommand(IHairStrandPath hairStrandPath, Common.Types.Curve curve)
        {
            this.hairStrandPath = hairStrandPath;
            this.curve = curve;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // Undo without a prior roll-forward has no memento to restore from, so it throws.
            if (memento == null)
            {
                throw new InvalidOperationException();
            }

            var hairStrand = model.GetHairStrand(hairStrandPath);
            // Curves live in the common section of the strand's owning transferable. The link is
            // reset to oldCurveId first, so a strand whose curve this command created is left with
            // no width curve again.
            var common = model.Transferables[hairStrandPath.TransferableId].Collection.Common;


            // BrushHair or ProceduralHair
            if (hairStrand is BrushHair brushHair)
                brushHair.ParameterSet.HairParameterSet.HairWidthCurveId = memento.oldCurveId;
            else if (hairStrand is ProceduralHair proceduralHair)
                proceduralHair.ParameterSet.HairParameterSet.HairWidthCurveId = memento.oldCurveId;
            else
                throw new Exception();


            // Only the overwrite case has a saved value. It is cloned again so the memento's copy
            // stays unshared, and every later undo can restore the same original.
            if (memento.oldCurveId != null && memento.curve != null)
            {
                common.Curves[memento.oldCurveId].Value = memento.curve.CloneDeep();
            }

            // In the create case, the curve added by roll-forward is removed. The memento keeps
            // its id, so a redo adds the curve back under the same id.
            if (memento.newCurveId != null)
            {
                common.RemoveCurve(memento.newCurveId);
            }

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, 
            Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            var hairStrand = model.GetHairStrand(hairStrandPath);

            var common = model.Transferables[hairStrandPath.TransferableId].Collection.Common;


            // BrushHair or ProceduralHair
            string oldCurveId;
            // The current link is read before anything changes. After an undo it is back to its
            // pre-edit state, so a redo takes the same case as the first roll-forward.
            if (hairStrand is BrushHair brushHair)
                oldCurveId =  brushHair.ParameterSet.HairParameterSet.HairWidthCurveId;
            else if (hairStrand is ProceduralHair proceduralHair)
                oldCurveId =  proceduralHair.ParameterSet.HairParameterSet.HairWidthCurveId;
            else
                throw new Exception();


            if (memento == null)
            {
                // The deep copy keeps the old value apart from the one about to be overwritten. A
                // new id is a GUID in "N" format: 32 hex digits with no dashes.
                memento = new Memento()
                {
                    curve = oldCurveId != null ? common.Curves[oldCurveId].Value.CloneDeep() : null, // Deepコピー
                    oldCurveId = oldCurveId,
                    newCurveId = oldCurveId != null ? null : Guid.NewGuid().ToString("N"),
                };
            }

            if (oldCurveId == null)
            {
                // In the create case, the curve is added under the memento's id, with the user
                // name "StrandCurve", before it is linked, so the lookup by id below finds it.
                common.AddCurve(new Common.SpecificTypes.Curve()
                {
                    Id = memento.newCurveId,
                    Name = new LocalizedString { UserDefinedString = "StrandCurve" },
                    Value = curve
                });
            }
            // Example: a strand linked to curve "a" stays linked to "a", while a strand with no
            // curve is linked to memento.newCurveId.
            var curveId = oldCurveId ?? memento.newCurveId;


            // BrushHair or ProceduralHair
            if (hairStrand is BrushHair brushHair1)
                brushHair1.ParameterSet.HairParameterSet.HairWidthCurveId = curveId;
            else if (hairStrand is ProceduralHair proceduralHair)
                proceduralHair.ParameterSet.HairParameterSet.HairWidthCurveId = curveId;
            else
                throw new Exception();


            // In the overwrite case this replaces the existing entry's value. In the create case
            // it assigns the same curve that was just added.
            common.Curves[curveId].Value = curve;

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
            return true;
        }

        // 同じ hairId に対して Curveを設定する場合は IsMergable とする
        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Two paths match through Equals, so whether separate path instances for one strand
            // merge depends on that type's equality.
            return command is SetHairStrandCurveCommand command1 && Equals(command1.hairStrandPath, hairStrandPath);
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // This is a plain cast, so a command of any other type throws InvalidCastException
            // here.
            curve = ((SetHairStrandCurveCommand) command).curve;

            var hairStrand = model.GetHairStrand(hairStrandPath);

            var common = model.Transferables[hairStrandPath.TransferableId].Collection.Common;

            // BrushHair or ProceduralHair
            string oldCurveId;
            // This reads the link left by this command's earlier roll-forward, so in both cases it
            // is the id that now holds the curve.
            if (hairStrand is BrushHair brushHair)
                oldCurveId =  brushHair.ParameterSet.HairParameterSet.HairWidthCurveId;
            else if (hairStrand is ProceduralHair proceduralHair)
                oldCurveId =  proceduralHair.ParameterSet.HairParameterSet.HairWidthCurveId;
            else
                throw new Exception();

            // Only the value changes. The memento is untouched, so undo after a merge still
            // returns to the state before the first command.
            common.Curves[oldCurveId].Value = curve;
            
            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            //Note hairStrand はもう Head を持っていないので只の処理軽減
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
            
            return true;
        }

        public override string ToString()
        {
            return string.Format("{0} ()", GetType());
        }

        /// <summary>
        /// The pre-edit state needed for undo: a copy of the old curve value, the strand's old
        /// curve id, and the id of any curve this command created.
        /// </summary>
        private sealed class Memento
        {
            public Common.Types.Curve curve;
            public string oldCurveId;
            public string newCurveId;
        }
    }
}
