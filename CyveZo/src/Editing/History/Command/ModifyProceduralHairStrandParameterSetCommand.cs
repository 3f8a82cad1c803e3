/*
 * Records an undoable edit that applies a caller-supplied action to one procedural hair strand's
 * parameter set, changing it in place. The first roll-forward deep-clones the strand's whole hair
 * group into a memento before running the action. Rollback puts a fresh deep clone of that
 * snapshot back into the model. Later commands with the same discrimination key and strand path
 * merge into this one: each applies its action at once and replaces the stored action, so a redo
 * replays only the last merged action against the restored group. Every path marks the
 * transferable as updated and raises strand and strand-attribute notifications.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class ModifyProceduralHairStrandParameterSetCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// Merge key: only commands built with an equal string (compared by value with ==) and an
        /// equal strand path are folded into this one.
        /// </summary>
        private readonly String discriminationKey;
        private readonly ProceduralHairStrandPath hairStrandPath;

        /// <summary>
        /// Not readonly because a merge swaps in the incoming command's action, and a later redo
        /// runs that replacement.
        /// </summary>
        private Action<ProceduralHairParameterSet> modifier;

        private Memento memento;

        public ModifyProceduralHairStrandParameterSetCommand(String discriminationKey, ProceduralHairStrandPath hairStrandPath, Action<ProceduralHairParameterSet> modifier)
        {
            this.discriminationKey = discriminationKey;
            this.hairStrandPath = hairStrandPath;
            this.modifier = modifier;
        }

        // private

        private sealed class Memento
        {
            public ProceduralHairGroup hairGroup;
        }

        // override

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
        {
            // Rollback needs the snapshot taken by an earlier roll-forward, so undoing a command
            // that never ran throws.
            if (memento == null) { throw new InvalidOperationException(); }

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);
            // The snapshot is cloned again instead of handed over, so later edits to the live
            // group cannot reach it and it can serve repeated undo/redo cycles.
            model.SetProceduralHairGroup(hairStrandPath.HairGroupPath, memento.hairGroup.CloneSpecificDeep());

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(
                    hairStrandPath.TransferableId, TransferableContentType.HairStrand,
                    new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrandAttributes);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
        {
            var hair = model.GetProceduralHairStrand(hairStrandPath);

            // Create memento for rollback command.
            if (memento == null)
            {
                // Taken only once: on a redo after undo, the model already holds a clone of this
                // same before-state.
                var hairGroup = model.GetProceduralHairGroup(hairStrandPath.HairGroupPath);

                memento = new Memento { hairGroup = hairGroup.CloneSpecificDeep() };
            }

            // Run Command.
            modifier(hair.ParameterSet);

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            // Rollback passes false as the second argument, while roll-forward and merge pass
            // true; the content notifications that follow are the same in all three paths.
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(
                    hairStrandPath.TransferableId, TransferableContentType.HairStrand,
                    new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrandAttributes);

            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            return command is ModifyProceduralHairStrandParameterSetCommand modifyCommand && modifyCommand.discriminationKey == discriminationKey && modifyCommand.hairStrandPath == hairStrandPath;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
        {
            if (!(command is ModifyProceduralHairStrandParameterSetCommand modifyCommand)) { throw new InvalidOperationException(); }

            var hair = model.GetProceduralHairStrand(hairStrandPath);

            modifier = modifyCommand.modifier;

            // The incoming action runs on the current parameter set, which already reflects this
            // command's earlier action and any previous merges. The memento is left as it was, so
            // undo returns past all of them.
            modifyCommand.modifier(hair.ParameterSet);

            model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyTransferableContentUpdated(
                    hairStrandPath.TransferableId, TransferableContentType.HairStrand,
                    new HairStrandUpdatedEventArgs(null, new[] { hairStrandPath }));
            eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrandAttributes);

            return true;
        }

        /// <summary>
        /// Yields the runtime type name followed by " ()".
        /// </summary>
        public override String ToString() => $"{GetType()} ()";
    }
}
