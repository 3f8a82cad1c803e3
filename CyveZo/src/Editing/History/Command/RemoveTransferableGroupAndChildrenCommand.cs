/*
 * Removes from the model every transferable reachable from one root group, and keeps what the
 * model reports as removed so undo can put it back. RollForwardAsync gathers ids through
 * CollectChildTransferables, which walks nested group entries recursively and deduplicates the
 * result. It then hands those ids to model.RemoveTransferables and fills the memento on the first
 * run only. RollBackAsync needs that memento, so it can only follow a roll forward. Both
 * directions catch exceptions and report them through onError, never rethrowing. Merging is
 * refused, so each removal is its own history step.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using CyveZo.Editing.History.Command;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
    /// <summary>
    /// Removes every transferable reachable from a group, including nested groups; undo restores
    /// the removed transferables and groups.
    /// </summary>
    public sealed class RemoveTransferableGroupAndChildrenCommand : LegacyAsyncCommandBase
    {
        /// <summary>
        /// The root group id is fixed at construction, so every redo collects again from the same
        /// root against the model as it is then.
        /// </summary>
        string transferableGroupId;

        /// <summary>
        /// Filled only from the model's removal outputs. Nothing is recomputed on undo.
        /// </summary>
        sealed class Memento
        {
            public bool needsUpdateAvatar;
            public List<Transferable> removedTransferable;
            public List<TransferableGroup> removedTransferableGroup;
        }

        /// <summary>
        /// Null means nothing has been removed yet, and RollBackAsync rejects that state.
        /// </summary>
        Memento memento;

        public RemoveTransferableGroupAndChildrenCommand(string transferableGroupId)
        {
            this.transferableGroupId = transferableGroupId;

            memento = null;
        }

        protected override void RollBackAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier, Action onSuccess, Action<Exception> onError)
        {
            try
            {
                if (memento == null)
                {
                    // Thrown inside the try block, so it reaches the caller through onError
                    // instead of escaping.
                    throw new InvalidOperationException();
                }

                // Transferables are restored before the groups that reference them, then group
                // links are normalized.
                model.UnsafeManuallyReplaceTransferables(memento.removedTransferable);
                model.UnsafeManuallyAddTransferableGroups(memento.removedTransferableGroup);
                model.UnsafeManuallyNormalizeTransferableGroup();
                // Replays the avatar flag captured at removal time, so undo rebuilds the avatar
                // exactly when the removal did.
                eventNotifier.NotifyNeedsUpdate(memento.needsUpdateAvatar, false);
                eventNotifier.NotifyTransferableGroupListUpdated();

                onSuccess();
            }
            catch (Exception e)
            {
                onError(e);
            }
        }

        protected override void RollForwardAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError)
        {
            try
            {
                // Ids are collected on every roll forward, including redo, so a redo removes
                // whatever the root group reaches at that moment.
                var transferableIds = CollectChildTransferables(model, transferableGroupId);
                bool needsUpdateAvatar;
                List<Transferable> removedTransferables;
                List<TransferableGroup> removedTransferableGroups;
                // Groups emptied by the removal are reported back by the model so undo can re-add
                // them.
                model.RemoveTransferables(restorationInfo, transferableIds, out needsUpdateAvatar, out removedTransferables, out removedTransferableGroups);

                // Keeps the first run's removal data so repeated redo does not replace the
                // original undo state.
                if (memento == null)
                {
                    memento = new Memento
                    {
                        needsUpdateAvatar = needsUpdateAvatar,
                        removedTransferable = removedTransferables,
                        removedTransferableGroup = removedTransferableGroups
                    };
                }

                eventNotifier.NotifyNeedsUpdate(needsUpdateAvatar, false);
                eventNotifier.NotifyTransferableGroupListUpdated();

                onSuccess(true);
            }
            catch (Exception e)
            {
                // Any failure lands here, including the unknown entry type thrown during
                // collection. If RemoveTransferables throws, the memento stays null.
                onError(e);
            }
        }

        /// <summary>
        /// Example: group A lists transferable t1 and nested group B, which lists t1 and t2. The
        /// recursive walk yields t1, t1, t2, and Distinct reduces this to t1 and t2, so the model
        /// is asked to remove each id once.
        /// </summary>
        private List<string> CollectChildTransferables(Model model, string transferableGroupId)
        {
            var list = new List<string>();
            CollectChildTransferablesAux(model, transferableGroupId, list);
            return list.Distinct().ToList();
        }

        /// <summary>
        /// Missing group ids are skipped silently, so dangling nested references do not fail the
        /// removal.
        /// </summary>
        private void CollectChildTransferablesAux(Model model, string transferableGroupId, List<string> result)
        {
            TransferableGroup transferableGroup;
            if (!model.TransferableGroups.TryGetValue(transferableGroupId, out transferableGroup))
            {
                return;
            }

            foreach (var entry in transferableGroup.Entries)
            {
                switch (entry.Type)
                {
                    case TransferableGroupEntryType.TransferableGroup:
                        {
                            // Recurses with no id filter, so every transferable in the nested
                            // group is collected. The recursion depth equals the nesting depth.
                            CollectChildTransferablesAux(model, entry.TransferableGroupId, result);
                            break;
                        }
                    case TransferableGroupEntryType.Transferable:
                        {
                            // Duplicates are allowed here; CollectChildTransferables removes them
                            // afterwards.
                            result.Add(entry.TransferableId);

                            break;
                        }
                    // These entry kinds hold no transferables.
                    case TransferableGroupEntryType.Clear:
                    case TransferableGroupEntryType.ClearByResourceName:
                    case TransferableGroupEntryType.RecommendedTransferableGroup:
                        break;
                    default:
                        // An unrecognized entry type aborts the whole collection before anything
                        // is removed, leaving the model unchanged.
                        throw new InvalidOperationException($"Unknown TransferableGroupEntryType: {entry.Type}");
                }
            }
        }

        protected override bool IsMergableWith(LegacyAsyncCommandBase command)
        {
            // No merge is ever offered, so each group removal undoes separately.
            return false;
        }

        /// <summary>
        /// Never merged, so this always reports an error.
        /// </summary>
        protected override void MergeAndRollForwardAsync(RestorationInfo restorationInfo, LegacyAsyncCommandBase command, Model model, IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError)
        {
            onError(new InvalidOperationException());
        }

        public override string ToString()
        {
            // Includes the root group id so log lines can tell removals apart.
            return $"{GetType()} ({transferableGroupId})";
        }
    }
}
