/*
 * Removes an accessory's transferables, chosen by walking a transferable group and its nested
 * groups, and restores them on undo. A forward run collects matching transferable ids recursively,
 * removes them through the model, and on the first run saves what the model reports as removed.
 * Undo puts the saved transferables and groups back through the model's manual methods and then
 * normalizes the groups. Both directions report success or failure through callbacks, catching any
 * exception and passing it to onError.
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
    public sealed class RemoveAccessoryCommand : LegacyAsyncCommandBase
    {
        string transferableGroupId;
        string transferableId;

        sealed class Memento
        {
            /// <summary>
            /// Kept from the first removal so that undo raises the same update flag that the
            /// removal reported.
            /// </summary>
            public bool needsUpdateAvatar;
            public List<Transferable> removedTransferable;
            public List<TransferableGroup> removedTransferableGroup;
        }

        Memento memento;

        public RemoveAccessoryCommand(string transferableGroupId, string transferableId)
        {
            this.transferableGroupId = transferableGroupId;
            this.transferableId = transferableId;

            memento = null;
        }

        protected override void RollBackAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier, Action onSuccess, Action<Exception> onError)
        {
            try
            {
                // Undo before any forward run has nothing to restore; the exception reaches
                // onError through the catch.
                if (memento == null)
                {
                    throw new InvalidOperationException();
                }

                // Restores removed transferables and then groups, and normalization runs last so
                // it sees both.
                model.UnsafeManuallyReplaceTransferables(memento.removedTransferable);
                model.UnsafeManuallyAddTransferableGroups(memento.removedTransferableGroup);
                model.UnsafeManuallyNormalizeTransferableGroup();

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
                // An empty list results when the group id is unknown; it is still passed to
                // RemoveTransferables.
                var transferableIds = CollectChildTransferables(model, transferableGroupId, transferableId);
                bool needsUpdateAvatar;
                List<Transferable> removedTransferables;
                List<TransferableGroup> removedTransferableGroups;
                model.RemoveTransferables(restorationInfo, transferableIds, out needsUpdateAvatar, out removedTransferables, out removedTransferableGroups);

                // Only the first run records the removed items, so redo keeps the lists from the
                // original removal.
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
                onError(e);
            }
        }

        private List<string> CollectChildTransferables(Model model, string transferableGroupId, string transferableId)
        {
            var list = new List<string>();
            CollectChildTransferablesAux(model, transferableGroupId, transferableId, list);
            // Distinct drops ids reached more than once, for example G holding T1 and T2 plus a
            // nested group holding T1 gives T1, T2, T1 and then T1, T2.
            return list.Distinct().ToList();
        }

        private void CollectChildTransferablesAux(Model model, string transferableGroupId, string transferableId, List<string> result)
        {
            TransferableGroup transferableGroup;
            // An unknown group id adds nothing and does not throw.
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
                            // Nested groups are searched with the entry's own TransferableId as
                            // the filter, not with the caller's.
                            CollectChildTransferablesAux(model, entry.TransferableGroupId, entry.TransferableId, result);
                            break;
                        }
                    case TransferableGroupEntryType.Transferable:
                        {
                            // A null filter collects every transferable entry in the group, while
                            // a non-null filter keeps only the matching id.
                            if (transferableId == null || entry.TransferableId == transferableId)
                            {
                                result.Add(entry.TransferableId);
                            }

                            break;
                        }
                    // These entry types refer to no transferable to remove, so they are skipped.
                    case TransferableGroupEntryType.Clear:
                    case TransferableGroupEntryType.ClearByResourceName:
                    case TransferableGroupEntryType.RecommendedTransferableGroup:
                        break;
                    default:
                        // Unrecognized entry types throw, and that exception reaches onError
                        // through RollForwardAsync's catch.
                        throw new InvalidOperationException($"Unknown TransferableGroupEntryType: {entry.Type}");
                }
            }
        }

        protected override bool IsMergableWith(LegacyAsyncCommandBase command)
        {
            return false;
        }

        protected override void MergeAndRollForwardAsync(RestorationInfo restorationInfo, LegacyAsyncCommandBase command, Model model, IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError)
        {
            // Reports the error through the callback instead of throwing, since IsMergableWith
            // never allows a merge.
            onError(new InvalidOperationException());
        }

        public override string ToString()
        {
            return $"{GetType()} ({transferableGroupId}) ({transferableId})";
        }
    }
}
