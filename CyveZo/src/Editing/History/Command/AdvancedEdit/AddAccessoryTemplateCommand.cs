/*
 * Copies one transferable from a named source transferable group in asset storage into a
 * destination group of the model, under a freshly generated id, and removes that copy again on
 * undo. The callback-style RollForwardAsync runs the private awaitable RollForwardAsync, then
 * posts the task's outcome to the main thread and maps it to onSuccess or onError. The awaitable
 * version loads the source group and then its transferable, checks the group's contents, rewrites
 * the copy's identity, clones the matching template editable element and records a Memento.
 * RollBackAsync relies on that Memento, so it only works after a successful roll forward. The Guid
 * is kept across calls, so a redo after an undo regenerates the same id, resource name and element
 * key.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;
using TransferableGroup = CyveZo.Common.TransferableTypes.TransferableGroup;
using UncheckedTransferableGroup = CyveZo.Protobuf.Transferables.TransferableGroup;
using UncheckedTransferable = CyveZo.Protobuf.Transferables.Transferable;
using CyveZo.Common.Format;


namespace CyveZo.Editing.History.Command.AdvancedEdit
{
    /// <summary>
    /// Undoable command with a Memento of the added id; it declares itself non-mergeable.
    /// </summary>
    public sealed class AddAccessoryTemplateCommand : LegacyAsyncCommandBase
    {
        /// <summary>
        /// Key into model.TransferableGroups; the group must be present in the model both when
        /// rolling forward and when rolling back.
        /// </summary>
        private readonly string _destinationTransferableGroupId;
        /// <summary>
        /// A resource name, not an id; it is resolved to a storage id through
        /// AssetCatalog.GetTransferableGroupByName.
        /// </summary>
        private readonly string _sourceTransferableGroupResourceName;
        /// <summary>
        /// Passed unchanged to both storage requests, for the group and for the transferable.
        /// </summary>
        private readonly AsyncResourceRequestOption _asyncResourceRequestOption;

        /// <summary>
        /// Null until the first roll forward, which fills it and reuses it on every later roll
        /// forward.
        /// </summary>
        private Guid? _guid = null;
        /// <summary>
        /// Assigned only at the end of a roll forward that ran through without throwing;
        /// RollBackAsync refuses to run while it is null.
        /// </summary>
        private Memento _memento = null;

        public AddAccessoryTemplateCommand(
            string destinationTransferableGroupId,
            string sourceTransferableGroupResourceName,
            AsyncResourceRequestOption asyncResourceRequestOption
        )
        {
            _destinationTransferableGroupId = destinationTransferableGroupId;
            _sourceTransferableGroupResourceName = sourceTransferableGroupResourceName;
            _asyncResourceRequestOption = asyncResourceRequestOption;
        }

        public override string ToString()
        {
            return $"{GetType()} ({_destinationTransferableGroupId}, {_sourceTransferableGroupResourceName})";
        }

        //-- LegacyAsyncCommandBase
        protected override void RollBackAsync(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            IEventNotifier eventNotifier,
            Action onSuccess,
            Action<Exception> onError
        )
        {
            try
            {
                // Undo before any successful roll forward lands here, and the catch below reports
                // it through onError.
                if (_memento == null)
                {
                    throw new InvalidOperationException();
                }
                var transferableId = _memento.transferableId;

                // delete the transferable from the model (without deleting the asset itself)
                {
                    // TransferableGroup.Entry[] (except Clear)
                    // TransferableGroup.EditableElement[*].TransferableId
                    var destinationTransferableGroup = model.TransferableGroups[_destinationTransferableGroupId];

                    // TransferableGroupEntries
                    {
                        // ToArray takes a snapshot, so removing entries does not change the
                        // collection being enumerated. Only Transferable entries carrying the
                        // generated id are removed, and Clear or other entries stay.
                        var entriesToBeRemoved = destinationTransferableGroup.Entries.ToArray();
                        foreach (var entry in entriesToBeRemoved)
                        {
                            if (entry.Type == TransferableGroupEntryType.Transferable &&
                                entry.TransferableId == transferableId)
                            {
                                destinationTransferableGroup.Entries.Remove(entry);
                            }
                        }
                    }

                    // Transferable
                    model.UnsafeManuallyRemoveTransferables(new[] { transferableId });

                    // EditableElements
                    // if exists, delete it
                    destinationTransferableGroup = model.TransferableGroups[_destinationTransferableGroupId];
                    // Same snapshot pattern, removing by Key every editable element that points at
                    // the generated id, including the cloned template element added on roll
                    // forward.
                    var editableElements = destinationTransferableGroup.EditableElements.Values.ToArray();
                    foreach (var element in editableElements)
                    {
                        if (element.TransferableId == _memento.transferableId)
                        {
                            destinationTransferableGroup.EditableElements.Remove(element.Key);
                        }
                    }
                    // The parent table was already rebuilt by UnsafeManuallyRemoveTransferables,
                    // after the entry was removed.
                    model.MarkTransferableGroupUpdatedSinceLastRevision(destinationTransferableGroup.Header.Id);
                }

                // NotifyEvents (NeedUpdate + TransferableGroupListUpdated)
                NotifyEvents(eventNotifier);

                // Reached only after every removal and the event notification; any exception on
                // the way, such as a missing group id, goes to onError instead.
                onSuccess();
            }
            catch (Exception error)
            {
                onError(error);
            }

        }

        //-- LegacyAsyncCommandBase
        protected override void RollForwardAsync(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            IEventNotifier eventNotifier,
            Action<bool> onSuccess,
            Action<Exception> onError
        )
        {
            // ContinueWith may run on any thread, so MainThread.Post moves the callbacks onto the
            // main thread.
            RollForwardAsync(restorationInfo, updateInfo, model, eventNotifier)
                .ContinueWith((Task task) =>
                {
                    MainThread.Post(() =>
                    {
                        switch (task.Status)
                        {
                            case TaskStatus.RanToCompletion:
                                {
                                    onSuccess(true);
                                    break;
                                }
                            case TaskStatus.Faulted:
                                {
                                    // task.Exception is an AggregateException wrapping what the
                                    // awaitable method threw, so onError receives the wrapper.
                                    onError(task.Exception as Exception);
                                    break;
                                }
                            default:
                                {
                                    // Covers a canceled task, the only other terminal status a
                                    // continuation can see.
                                    onError(new InvalidOperationException($"Invalid TaskStatus: {task.Status}"));
                                    break;
                                }
                        }
                    });
                });
        }

        private async Task RollForwardAsync(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            IEventNotifier eventNotifier
        )
        {

            var storage = restorationInfo.AssetStorage;
            var destinationTransferableGroup = model.TransferableGroups[_destinationTransferableGroupId];

            var sourceTransferableGroupEntry = storage.AssetCatalog.GetTransferableGroupByName(_sourceTransferableGroupResourceName);
            var sourceTransferableGroupId = sourceTransferableGroupEntry.id;

            // TaskCompletionSource turns the callback-based storage request into something
            // awaitable, with SetResult and SetException used as the success and error callbacks.
            var sourceTransferableGroupCompletionSource = new TaskCompletionSource<TransferableGroup>();
            storage.GetTransferableGroupAsync<TransferableGroup, UncheckedTransferableGroup>(
                sourceTransferableGroupId,
                _asyncResourceRequestOption,
                sourceTransferableGroupCompletionSource.SetResult,
                sourceTransferableGroupCompletionSource.SetException
            );

            var sourceTransferableGroup = await sourceTransferableGroupCompletionSource.Task;

            // Clear and ClearByResourceName entries are ignored by both counts. For example,
            // entries [Clear, Transferable] give counts (1, 0) and pass, while [Transferable, any
            // other type] give (1, 1) and throw.
            var sourceTransferableGroupEntryCount = sourceTransferableGroup.Entries.Count(
                entry => entry.Type == TransferableGroupEntryType.Transferable
            );

            var sourceTransferableGroupNonTransferableEntryCount = sourceTransferableGroup.Entries.Count(
                entry => entry.Type != TransferableGroupEntryType.Clear &&
                    entry.Type != TransferableGroupEntryType.ClearByResourceName &&
                    entry.Type != TransferableGroupEntryType.Transferable
            );

            // Any number of Transferable entries from one upward passes this check, and only the
            // first one is used below.
            if (sourceTransferableGroupEntryCount < 1 ||
                sourceTransferableGroupNonTransferableEntryCount != 0)
            {
                throw new InvalidOperationException(
                    $"TransferableGroup {_sourceTransferableGroupResourceName} ({sourceTransferableGroupId}) is not suitable for AddPartCommand" +
                    $"(transferableEntryCount: {sourceTransferableGroupEntryCount}, otherContentEntryCount: {sourceTransferableGroupNonTransferableEntryCount}) != (1, 0)"
                );
            }

            // first TransferableGroup.Entry to Transferable
            var entryForTransferable = sourceTransferableGroup.Entries.First(entry => entry.Type == TransferableGroupEntryType.Transferable);

            // Keeps the source id, which is still needed to find the source's template element
            // after the header is rewritten.
            string transferableId = entryForTransferable.TransferableId;

            var transferableCompletionSource = new TaskCompletionSource<Transferable>();
            storage.GetTransferableAsync<Transferable, UncheckedTransferable>(
                transferableId,
                _asyncResourceRequestOption,
                transferableCompletionSource.SetResult,
                transferableCompletionSource.SetException
            );
            // All loading and checking happens before the first change to the model, so a failure
            // up to this point leaves the destination group untouched.
            var transferable = await transferableCompletionSource.Task;
            transferable.UpdateAssets(updateInfo);
            transferable.RestoreAssets(restorationInfo);

            // prepare AssetId for native asset
            // NOTE: It's not directory related to model change, but it's a significant element to uniquely identify the asset.

            // NOTE: Here we use Guid because it's COMMON part for only-once commands.
            // (But, somewhat only for AddAccessory for now).
            // Actually it's propery of the command.
            Guid guid = _guid ?? Guid.NewGuid();
            // Kept so that rolling forward again derives identical identifiers from the same Guid.
            _guid = guid;

            // ResourceName is `Transferable name / pXXXX`.
            //
            // NOTE: Unlike VRoid Studio, "AdditionalAccessory" is fixed.
            string transferableResourceName = ResourceNameUtil.GenerateTransferableResourceName("AdditionalAccessoryTemplate", guid);

            // `xxx:1.0`, `xxx:legacy` is more preferable and accepted on runtime,
            // but basically we can use auto-generated UUID
            string generatedTransferableId = ResourceNameUtil.GenerateTransferableId("AdditionalAccessoryTemplate", guid);

            // Overwriting the header gives the copy its own identity, so it can be added next to
            // the source transferable without sharing its id. The id and the resource name both
            // come from the same Guid.
            transferable.Header.Id = generatedTransferableId;
            transferable.Header.ResourceName = transferableResourceName;
            transferable.TypeId = "TransferableType.Common.AdditionalAccessoryTemplate";

            // the Editable Asset depends on the template
            var templateElement = sourceTransferableGroup.EditableElements.Values.First(element =>
                element.Type == TransferableGroupEditableElementType.Template && element.TransferableId == transferableId
            ).CloneSpecificDeep();
            // The "N" format gives 32 hex digits without hyphens, making the key unique per
            // command instance.
            templateElement.Key = $"Template_{guid.ToString("N")}";

            // First() in the statement above throws if the source has no Template element for this
            // transferable. Repointing the clone to the generated id is what lets RollBackAsync
            // find and remove it later.
            templateElement.TransferableId = generatedTransferableId;
            destinationTransferableGroup.EditableElements.AddLast(templateElement.Key, templateElement);

            // add a new transferable
            model.UnsafeManuallyAddTransferables(new[] { transferable });

            // add a transferable group entry
            destinationTransferableGroup.Entries.Add(TransferableGroupEntry.CreateTransferable(generatedTransferableId));

            // Rebuilt only after both the transferable and its group entry have been added, and
            // before the group is marked updated.
            model.UnsafeManuallyRebuildParentTable();
            model.MarkTransferableGroupUpdatedSinceLastRevision(destinationTransferableGroup.Header.Id);

            // Created last, so RollBackAsync only knows about ids that were actually added.
            _memento = new Memento(
                transferableId: generatedTransferableId
            );

            NotifyEvents(eventNotifier);
        }

        private void NotifyEvents(IEventNotifier eventNotifier)
        {
            // Shared by roll forward and roll back, so both directions raise the same two
            // notifications.
            eventNotifier.NotifyNeedsUpdate(
                true,
                false
            );
            eventNotifier.NotifyTransferableGroupListUpdated();
        }

        //-- LegacyAsyncCommandBase
        protected override bool IsMergableWith(LegacyAsyncCommandBase command)
        {
            // This commands cannot be merged
            return false;
        }

        //-- LegacyAsyncCommandBase
        protected override void MergeAndRollForwardAsync(
            RestorationInfo restorationInfo,
            LegacyAsyncCommandBase command,
            Model model,
            IEventNotifier eventNotifier,
            Action<bool> onSuccess,
            Action<Exception> onError
        )
        {
            // Pairs with IsMergableWith always returning false; if it is ever called, it throws
            // directly rather than going through onError.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Holds only the generated transferable id, which is all RollBackAsync needs to undo the
        /// additions.
        /// </summary>
        private sealed class Memento
        {
            public readonly string transferableId;

            public Memento(string transferableId)
            {
                this.transferableId = transferableId;
            }
        }
    }
}
