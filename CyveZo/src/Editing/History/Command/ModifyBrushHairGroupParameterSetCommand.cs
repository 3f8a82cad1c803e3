/*
 * Changes a brush hair group's parameter set through a caller-supplied delegate as an undoable
 * step. The first roll-forward stores a deep copy of the group, then the delegate edits the
 * fetched group's parameters in place, the transferable is marked changed, and attribute, children
 * and strand events are sent. Later commands with the same discrimination key and path merge into
 * this one: each applies its delegate on top of the current state and replaces the stored
 * delegate, while the copy keeps the state before the first edit. Undo writes a fresh copy of that
 * stored group back.
 */
using System;
using static CyveZo.Editing.Context;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    [Obsolete]
    public sealed class ModifyBrushHairGroupParameterSetCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// This key is used only to decide which commands may merge.
        /// </summary>
        private readonly string discriminationKey;
        
        private readonly BrushHairGroupPath hairGroupPath;
        /// <summary>
        /// Not readonly because each merge replaces it with the newer command's delegate.
        /// </summary>
        private Action<BrushHairGroupParameterSet> modifier;

        /// <summary>
        /// Null until the first roll-forward, and an undo before then fails.
        /// </summary>
        private Memento memento;

        public ModifyBrushHairGroupParameterSetCommand(string discriminationKey, BrushHairGroupPath hairGroupPath, Action<BrushHairGroupParameterSet> modifier)
        {
            this.discriminationKey = discriminationKey;
            this.hairGroupPath = hairGroupPath;
            this.modifier = modifier;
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

            // Undo sends the group's attribute event too, as the procedural group's does, so panels
            // showing its values reload them.
            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupAttributes);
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

            // The delegate edits the fetched group's parameters in place; no set call writes the
            // group back.
            modifier(hairGroup.ParameterSet);
            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);

            // Forward edits pass a second true argument and send children and strand events, which
            // the undo path does not send.
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId,
                TransferableContentType.HairGroupAttributes);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId,
                TransferableContentType.HairGroupChildren);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId,
                TransferableContentType.HairStrand,
                new HairStrandUpdatedEventArgs(hairGroupPath));
            
            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Merging needs the same command type, discrimination key and hair group path,
            // compared with the path type's == operator.
            return command is ModifyBrushHairGroupParameterSetCommand c &&
                   c.discriminationKey == discriminationKey &&
                   c.hairGroupPath == hairGroupPath;
        }
        
        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            if (!(command is ModifyBrushHairGroupParameterSetCommand c))
            {
                throw new InvalidOperationException();
            }

            // Only the newest delegate is kept, so a redo after undo runs just this last delegate
            // on the restored pre-edit state.
            modifier = c.modifier;
            
            var hairGroup = model.GetBrushHairGroup(hairGroupPath);
            c.modifier(hairGroup.ParameterSet);
            
            model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId,
                TransferableContentType.HairGroupAttributes);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId,
                TransferableContentType.HairGroupChildren);
            eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId,
                TransferableContentType.HairStrand,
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
