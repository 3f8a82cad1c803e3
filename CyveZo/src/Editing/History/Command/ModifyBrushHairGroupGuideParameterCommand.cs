/*
 * Changes a brush hair group's guide parameters through a caller-supplied delegate as an undoable
 * step. The first roll-forward stores a deep copy of the group, then the delegate edits the
 * fetched group, the guide is rebuilt from the new parameters, guide cylinder points are set, and
 * the transferable is marked changed. Later commands with the same discrimination key and path
 * merge into this one: each applies its delegate on top of the current state, while the stored
 * copy still holds the state before the first edit, so one undo reverts the whole series. Undo
 * writes a fresh copy of the stored group back and sends guide and strand events.
 */
using System;
using static CyveZo.Editing.Context;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    [Obsolete]
    public sealed class ModifyBrushHairGroupGuideParameterCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// This key is used only to decide which commands may merge.
        /// </summary>
        private readonly string discriminationKey;
        
        private readonly BrushHairGroupPath hairGroupPath;
        /// <summary>
        /// Not readonly because each merge replaces it with the newer command's delegate.
        /// </summary>
        private Action<GuideParameterSet> modifier;
        private readonly GuideUtil.Reference guideReference;

        /// <summary>
        /// Null until the first roll-forward, and an undo before then fails.
        /// </summary>
        private Memento memento;

        public ModifyBrushHairGroupGuideParameterCommand(string discriminationKey, BrushHairGroupPath hairGroupPath, Action<GuideParameterSet> modifier, GuideUtil.Reference guideReference)
        {
            this.discriminationKey = discriminationKey;
            this.hairGroupPath = hairGroupPath;
            this.modifier = modifier;
            this.guideReference = guideReference;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            IEventNotifier eventNotifier)
        {
            if (memento == null)
            {
                throw new InvalidOperationException();
            }

            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);
            
            // A copy is written back, so the stored snapshot is never handed to the model and
            // stays intact for later undos.
            model.SetBrushHairGroup(hairGroupPath, memento.hairGroup.CloneSpecificDeep());

            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGuide,
                new HairGuideUpdatedEventArgs(hairGroupPath));
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand,
                new HairStrandUpdatedEventArgs(hairGroupPath));
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            IEventNotifier eventNotifier)
        {
            var hairGroup = model.GetBrushHairGroup(hairGroupPath);
            // The copy is made before the delegate runs and only once, so a redo keeps the state
            // from before the first edit.
            if (memento == null)
            {
                memento = new Memento
                {
                    hairGroup = hairGroup.CloneSpecificDeep()
                };
            }

            // The delegate edits the fetched group's guide parameters in place, and the guide is
            // rebuilt from them; no set call writes the group back.
            modifier(hairGroup.ParameterSet.GuideParameterSet);
            hairGroup.Guide = GuideUtil.Generate(
                hairGroup.Guide, hairGroup.ParameterSet.GuideParameterSet, guideReference, false);

            // The mesh produced here goes into the guide event so listeners receive it with the
            // update.
            model.SetBrushHairGuideCylinderPoint(hairGroupPath, out UnresolvedMesh guideUnresolvedMesh);
            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);

            // Forward edits pass a second true argument, which the undo path does not pass.
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGuide,
                new HairGuideUpdatedEventArgs(hairGroupPath, guideUnresolvedMesh));
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand,
                new HairStrandUpdatedEventArgs(hairGroupPath));
            
            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Merging needs the same command type, discrimination key and hair group path,
            // compared with the path type's == operator.
            return command is ModifyBrushHairGroupGuideParameterCommand c &&
                   c.discriminationKey == discriminationKey &&
                   c.hairGroupPath == hairGroupPath;
        }
        
        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            if (!(command is ModifyBrushHairGroupGuideParameterCommand c))
            {
                throw new InvalidOperationException();
            }

            var hairGroup = model.GetBrushHairGroup(hairGroupPath);
            // Only the newest delegate is kept, so a redo after undo runs just this last delegate
            // on the restored pre-edit state.
            modifier = c.modifier;
            c.modifier(hairGroup.ParameterSet.GuideParameterSet);
            hairGroup.Guide = GuideUtil.Generate(
                hairGroup.Guide, hairGroup.ParameterSet.GuideParameterSet, guideReference, false);
            
            model.SetBrushHairGuideCylinderPoint(hairGroupPath, out UnresolvedMesh guideUnresolvedMesh);
            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGuide,
                new HairGuideUpdatedEventArgs(hairGroupPath, guideUnresolvedMesh));
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand,
                new HairStrandUpdatedEventArgs(hairGroupPath));

            return true;
        }

        public override string ToString()
        {
            // No key or path is shown, so every instance prints the same text apart from its type.
            return $"{GetType()} ()";
        }

        /// <summary>
        /// Holds the deep copy of the group from before the first edit, which every undo restores.
        /// </summary>
        private sealed class Memento
        {
            public BrushHairGroup hairGroup;
        }
    }
}
