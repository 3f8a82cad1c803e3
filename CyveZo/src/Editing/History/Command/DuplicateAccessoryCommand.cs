/*
 * Duplicates an accessory transferable inside a transferable group. It deep-clones the source,
 * gives the clone a new id built from a GUID, copies the source's template editable element under
 * a new key, and adds the clone, a group entry and the element. Roll-back removes the entry, the
 * transferable and every editable element pointing at the duplicate id recorded in the memento.
 * The GUID is kept after the first roll-forward, so redo rebuilds the same ids. The command never
 * merges with others.
 */
using System;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using static CyveZo.Editing.Context;
using CyveZo.Common.Algorithm;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using CyveZo.Common.Format;

namespace CyveZo.Editing.History.Command
{
    public sealed class DuplicateAccessoryCommand : LegacySyncCommandBase
    {
        private readonly string _transferableGroupId;
        private readonly string _transferableId;

        /// <summary>
        /// Null until the first roll-forward, then reused. A redo after undo therefore produces the
        /// same duplicate transferable id and template key.
        /// </summary>
        private Guid? _guid;

        /// <summary>
        /// Replaced at the end of each successful roll-forward with the duplicate's id. Null means
        /// no roll-forward has happened yet.
        /// </summary>
        private Memento _memento;

        public DuplicateAccessoryCommand(string transferableGroupId, string transferableId)
        {
            _transferableGroupId = transferableGroupId;
            _transferableId = transferableId;
            _memento = null;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // Rolling back before any roll-forward is an error.
            if (_memento == null)
            {
                throw new InvalidOperationException();
            }

            string transferableId = _memento.transferableId;
            TransferableGroup transferableGroup = model.TransferableGroups[_transferableGroupId];
            TransferableGroupEntryType type = TransferableGroupEntryType.Transferable;
            // The ToArray copy lets Remove run on Entries while looping. Every matching
            // transferable entry is removed, not only the first.
            foreach (TransferableGroupEntry entry in transferableGroup.Entries.ToArray())
            {
                if (entry.Type == type && entry.TransferableId == transferableId)
                {
                    transferableGroup.Entries.Remove(entry);
                }
            }
            model.UnsafeManuallyRemoveTransferables(new string[]
            {
                transferableId
            });
            // The same group key is looked up again.
            TransferableGroup transferableGroup2 = model.TransferableGroups[_transferableGroupId];
            foreach (TransferableGroupEditableElement transferableGroupEditableElement in transferableGroup2.EditableElements.Values.ToArray<TransferableGroupEditableElement>())
            {
                // The condition is true exactly when the element's TransferableId equals the
                // duplicate's id, so only elements of the duplicate are removed. The ToArray copy
                // allows removal while iterating.
                if (!(transferableGroupEditableElement.TransferableId != _memento.transferableId))
                {
                    transferableGroup2.EditableElements.Remove(transferableGroupEditableElement.Key);
                }
            }
            model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroup.Header.Id);
            NotifyEvents(eventNotifier);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            TransferableGroup transferableGroup = model.TransferableGroups[_transferableGroupId];
            Transferable transferable = model.Transferables[_transferableId];
            TransferableGroupEntryType transferableType = TransferableGroupEntryType.Transferable;
            // Precondition: the source must be a transferable entry of the group. Otherwise the
            // command throws before changing anything.
            if (!transferableGroup.Entries.Any((TransferableGroupEntry entry) => entry.Type == transferableType && entry.TransferableId == _transferableId))
            {
                throw new InvalidOperationException("Transferable " + _transferableId + " not found in TransferableGroup " + _transferableGroupId);
            }
            Transferable t = transferable.CloneSpecificDeep();
            // First run: _guid is null, so a new GUID is made and stored. Later runs reuse the
            // stored one.
            Guid guid = this._guid ?? Guid.NewGuid();
            this._guid = new Guid?(guid);
            string duplicateTransferableId = ResourceNameUtil.GenerateTransferableId("Accessory", guid);
            // The display name is taken from the source header, and the custom data from a deep
            // clone of the clone's header.
            LocalizedString localizedString = new LocalizedString(transferable.Header.DisplayName);
            Custom customData = t.Header.CloneSpecificDeep().Custom;
            // The header is replaced whole. Only the id is new, and ResourceName is carried over
            // from the clone.
            t.Header = new TransferableHeader
            {
                Id = duplicateTransferableId,
                ResourceName = t.Header.ResourceName,
                DisplayName = localizedString,
                Custom = customData
            };
            t.TypeId = transferable.TypeId;
            // Assets are updated and restored on the duplicate before it is added to the model.
            t.UpdateAssets(updateInfo);
            t.RestoreAssets(restorationInfo);
            TransferableGroupEditableElementType templateType = TransferableGroupEditableElementType.Template;
            // First throws when the group has no Template element for the source transferable.
            // This happens before the model is changed.
            TransferableGroupEditableElement transferableGroupEditableElement = transferableGroup.EditableElements.Values.First((TransferableGroupEditableElement element) => element.Type == templateType && element.TransferableId == _transferableId);
            TransferableGroupEditableElement duplicateTemplateElement = transferableGroupEditableElement.CloneSpecificDeep();
            // Format "N" writes the GUID as 32 hex digits without hyphens, so the key is
            // "Template_" followed by those digits.
            duplicateTemplateElement.Key = "Template_" + guid.ToString("N");
            duplicateTemplateElement.TransferableId = duplicateTransferableId;
            model.UnsafeManuallyAddTransferables(new Transferable[]
            {
                t
            });
            transferableGroup.Entries.Add(TransferableGroupEntry.CreateTransferable(duplicateTransferableId));
            transferableGroup.EditableElements.AddLast(duplicateTemplateElement.Key, duplicateTemplateElement);
            // The parent table is rebuilt after the transferable, entry and element are all in
            // place.
            model.UnsafeManuallyRebuildParentTable();
            model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroup.Header.Id);
            _memento = new Memento(duplicateTransferableId);
            NotifyEvents(eventNotifier);
            return true;
        }

        /// <summary>
        /// Never merges, so MergeAndRollForwardSync is not expected to be reached and throws.
        /// </summary>
        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            return false;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        public override string ToString()
        {
            return $"{GetType()} ({_transferableGroupId}, {_transferableId})";
        }

        private void NotifyEvents(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate(true, false);
            eventNotifier.NotifyTransferableGroupListUpdated();
        }

        /// <summary>
        /// Holds only the duplicate transferable's id, which is the single value roll-back needs to
        /// find what to remove.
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
