/*
 * Loads a transferable group through the model, replacing existing transferables, and then applies
 * optional color overrides to it, as one undoable history step. The first completed roll-forward
 * stores what the load removed and added in a memento. Rolling back reads that memento to take the
 * added transferables out, put the removed transferables and groups back, and normalize the group
 * list. Each direction ends by telling listeners whether the avatar needs an update and that the
 * group list changed. The command never merges, so every load is its own undo step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static CyveZo.Editing.Context;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Model;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Restorable;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    public sealed class LoadAndReplaceTransferableGroupCommand : LegacyAsyncCommandBase
    {
        private string transferableGroupId;
        private List<string> removingTransferableTypes;
        private List<KeyValuePair<string, string>> fallbackTransferableGroupIds;
        private bool preserveBoneTransformParameter;
        private bool preserveColor;
        private List<KeyValuePair<IColorPath, Color>> colorOverwrites;
        private IStorageMigrator storageMigrator;
        private bool preserveMaterial;

        private Memento memento;

        public LoadAndReplaceTransferableGroupCommand(string transferableGroupId, IEnumerable<string> removingTransferableTypes,
            IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroupIds,
            bool preserveBoneTransformParameter, bool preserveColor,
            IStorageMigrator storageMigrator, IEnumerable<KeyValuePair<IColorPath, Color>> colorOverwrites = null,
            bool preserveMaterial = true)
        {
            this.transferableGroupId = transferableGroupId;
            // ToList copies the caller's sequences, so later changes to them do not alter what a
            // redo loads; a null sequence makes ToList throw here.
            this.removingTransferableTypes = removingTransferableTypes.ToList();
            this.fallbackTransferableGroupIds = fallbackTransferableGroupIds.ToList();
            this.preserveBoneTransformParameter = preserveBoneTransformParameter;
            this.preserveColor = preserveColor;
            // A null overwrite list becomes an empty list, so the loop in the load callback needs
            // no null check and simply does nothing.
            this.colorOverwrites = colorOverwrites?.ToList() ?? new List<KeyValuePair<IColorPath, Color>>();
            this.storageMigrator = storageMigrator;
            this.preserveMaterial = preserveMaterial;

            // The memento stays null until the first load reports a result, and a rollback before
            // then fails.
            memento = null;
        }

        protected override void RollBackAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            IEventNotifier eventNotifier, Action onSuccess, Action<Exception> onError)
        {
            try
            {
                // The throw sits inside the try, so an undo with no recorded load is reported
                // through onError instead of escaping to the caller.
                if (memento == null)
                {
                    throw new InvalidOperationException();
                }

                // Added ids are removed before the replaced transferables are put back, then the
                // removed groups are re-added, and normalization runs last once every group is
                // present.
                model.UnsafeManuallyRemoveTransferables(memento.addedTransferableIds);
                model.UnsafeManuallyReplaceTransferables(memento.removedTransferables);
                model.UnsafeManuallyAddTransferableGroups(memento.removedTransferableGroups);
                model.UnsafeManuallyNormalizeTransferableGroup();

                eventNotifier.NotifyNeedsUpdate(memento.needsUpdateAvatar);
                eventNotifier.NotifyTransferableGroupListUpdated();

                onSuccess();
            }
            catch (Exception exception)
            {
                onError(exception);
            }
        }

        protected override void RollForwardAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError)
        {
            // The model performs the load and calls the lambda with its result; failures in the
            // load go to onError, which is passed straight through.
            model.LoadAndReplaceTransferableGroupAsync(restorationInfo, updateInfo, transferableGroupId,
                removingTransferableTypes, fallbackTransferableGroupIds,
                preserveBoneTransformParameter, preserveColor, null,
                storageMigrator, result =>
                {
                    // Only the first result is recorded; a redo after an undo loads again but
                    // keeps the first record, which later undos then use.
                    if (memento == null)
                    {
                        memento = new Memento
                        {
                            needsUpdateAvatar = result.needsUpdateAvatar,
                            removedTransferables = result.removedTransferables,
                            removedTransferableGroups = result.removedTransferableGroups,
                            addedTransferableIds = result.addedTransferableIds
                        };
                    }

                    // One try covers the whole loop, so a failing overwrite is logged, skips the
                    // ones after it, and does not fail the command.
                    try
                    {
                        foreach (var colorOverwrite in this.colorOverwrites)
                        {
                            model.SetColorParameter(transferableGroupId, colorOverwrite.Key, colorOverwrite.Value);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    
                    // Unlike the rollback, this uses the flag from the current result rather than
                    // the stored one.
                    eventNotifier.NotifyNeedsUpdate(result.needsUpdateAvatar);
                    eventNotifier.NotifyTransferableGroupListUpdated();
                    onSuccess(true);
                }, onError, preserveMaterial);
        }

        protected override bool IsMergableWith(LegacyAsyncCommandBase command)
        {
            // Returning false keeps the merge method below from being reached in normal use.
            return false;
        }

        protected override void MergeAndRollForwardAsync(RestorationInfo restorationInfo, LegacyAsyncCommandBase command,
            Model model, IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError)
        {
            onError(new InvalidOperationException());
        }

        public override string ToString()
        {
            // The id is included so history listings tell loads of different groups apart.
            return string.Format("{0} ({1})", GetType(), transferableGroupId);
        }

        /// <summary>
        /// Holds the changes made by the first load, which every rollback needs to undo them.
        /// </summary>
        private sealed class Memento
        {
            public bool needsUpdateAvatar;
            public List<Transferable> removedTransferables;
            public List<TransferableGroup> removedTransferableGroups;
            public List<string> addedTransferableIds;
        }
    }
}
