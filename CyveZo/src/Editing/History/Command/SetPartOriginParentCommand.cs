/*
 * Undoable command that sets or clears the part origin of the single transferable in a
 * transferable group, pointing it at a parent bone. The transferable is looked up from the group
 * on every run instead of being stored. The first roll-forward saves a deep copy of the existing
 * part origin in a memento, and roll-back restores from a fresh clone of it. A merge with a later
 * command for the same group only swaps the bone and reapplies it, keeping the first memento.
 * Every change marks the group as updated since the last revision and sends the same two
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetPartOriginParentCommand : LegacySyncCommandBase
    {
        private readonly string transferableGroupId;
        /// <summary>
        /// Null means the command removes the part origin instead of setting one.
        /// </summary>
        private ResolvedBoneId parentBoneName;
        /// <summary>
        /// Null until the first roll-forward; roll-back throws while it is missing.
        /// </summary>
        private Memento memento;

        public SetPartOriginParentCommand(string transferableGroupId, ResolvedBoneId parentBoneName)
        {
            this.transferableGroupId = transferableGroupId;
            this.parentBoneName = parentBoneName;
        }

        /// <summary>
        /// Keeps only entries of the transferable type and requires exactly one. A group with zero
        /// or several such entries throws, since the command has no rule for choosing among them.
        /// </summary>
        private string GetTransferableId(Model model)
        {
            IEnumerable<TransferableGroupEntry> transferableEntries =
                model.TransferableGroups[transferableGroupId].Entries.Where((entry) =>
                    entry.Type == TransferableGroupEntryType.Transferable);
            if (transferableEntries.Count() != 1)
            {
                throw new InvalidOperationException($"The number of transferable entries in transferable group {transferableGroupId} is expected to be 1");
            }
            return transferableEntries.First().TransferableId;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            if (memento == null)
            {
                throw new InvalidOperationException();
            }
            string transferableId = GetTransferableId(model);
            // The saved origin is cloned again so the memento copy is never placed into the model
            // and survives further redo and undo. A null snapshot restores the state with no part
            // origin.
            model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin = memento.partOrigin?.CloneDeep();
            model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroupId);
            eventNotifier.NotifyNeedsUpdate(true, false);
            eventNotifier.NotifyTransferableContentUpdated(transferableId, TransferableContentType.Anything, null);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            string transferableId = GetTransferableId(model);
            // Captured only on the first run. The origin is deep-copied because it is an object
            // the model keeps, and null is kept when there was none.
            if (memento == null)
            {
                memento = new Memento()
                {
                    partOrigin = model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin?.CloneDeep(),
                };
            }
            if (parentBoneName == null)
            {
                model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin = null;
            }
            else
            {
                // A new PartOrigin is built from the unresolved form of the bone id. The existing
                // origin object is replaced rather than edited.
                model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin = new PartOrigin(parentBoneName.ToUnresolved());
            }
            model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroupId);
            eventNotifier.NotifyNeedsUpdate(true, false);
            eventNotifier.NotifyTransferableContentUpdated(transferableId, TransferableContentType.Anything, null);
            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Any later command for the same group merges, whichever bone it names, so a run of
            // parent changes collapses into one undo step.
            return command is SetPartOriginParentCommand other && other.transferableGroupId == transferableGroupId;
        }

        protected override bool MergeAndRollForwardSync(
            RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            if (!(command is SetPartOriginParentCommand other))
            {
                throw new InvalidOperationException();
            }
            // Adopts the later bone. The memento stays as captured by the first roll-forward, so
            // undo goes back to the origin from before the whole run.
            parentBoneName = other.parentBoneName;
            string transferableId = GetTransferableId(model);
            if (parentBoneName == null)
            {
                model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin = null;
            }
            else
            {
                model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin = new PartOrigin(parentBoneName.ToUnresolved());
            }
            model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroupId);
            eventNotifier.NotifyNeedsUpdate(true, false);
            eventNotifier.NotifyTransferableContentUpdated(transferableId, TransferableContentType.Anything, null);
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} (transferableGroupId: {transferableGroupId}, parentBoneName: {parentBoneName})";
        }

        private sealed class Memento
        {
            public CyveZo.Common.Types.PartOrigin partOrigin;
        }
    }
}
