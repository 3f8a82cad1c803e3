/*
 * Undoable command that removes one clothing template transferable from a transferable group and
 * from the model. Redo first deep-clones the transferable, the group's entries and its editable
 * elements into a memento. It then deletes the matching entries, the model transferable and all
 * editable elements bound to that id. Undo restores from fresh clones of the memento, so the saved
 * copy survives any number of undo and redo cycles. Undo before any redo throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;
using SpecificModel = CyveZo.Common.SpecificTypes.Model;

namespace CyveZo.Editing.History.Command.AdvancedEdit
{
	public sealed class RemoveClothingTemplateCommand : LegacySyncCommandBase
	{
		private readonly string _transferableGroupId;
		private readonly string _transferableId;

		private RemoveClothingTemplateCommand.Memento _memento;

		public RemoveClothingTemplateCommand(string transferableGroupId, string transferableId)
			: base()
		{
			_transferableGroupId = transferableGroupId;
			_transferableId = transferableId;

			_memento = null;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, SpecificModel model, IEventNotifier eventNotifier)
		{
			if (_memento == null)
			{
				throw new InvalidOperationException();
			}

			// Cloned again because the restored object becomes part of the live model, while the
			// memento must stay as captured.
			var transferableClone = _memento.transferable.CloneSpecificDeep();
			// The clone's assets are updated and then restored before it is re-added to the model.
			transferableClone.UpdateAssets(updateInfo);
			transferableClone.RestoreAssets(restorationInfo);
			model.UnsafeManuallyAddTransferables(new[] { transferableClone });

			var transferableGroup = model.TransferableGroups[_transferableGroupId];
			// Replaces the entry list wholesale, putting back every entry in its captured order,
			// not just the removed one.
			transferableGroup.Entries = _memento.transferableGroupEntries.Select(entry => entry.CloneSpecificDeep()).ToList();
			// Cleared and refilled in the captured order, each element keyed by its own Key.
			transferableGroup.EditableElements.Clear();
			transferableGroup.EditableElements.AddRangeLast(_memento.transferableGroupEditableElements.Select(element => new KeyValuePair<string, TransferableGroupEditableElement>(element.Key, element.CloneSpecificDeep())));
			model.UnsafeManuallyRebuildParentTable();
			model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroup.Header.Id);

			NotifyEvents(eventNotifier);
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, SpecificModel model, IEventNotifier eventNotifier)
		{
			var transferableGroup = model.TransferableGroups[_transferableGroupId];
			var transferable = model.Transferables[_transferableId].CloneSpecificDeep();

			// These deep copies are made before any removal, so they record the group's full prior
			// state.
			var transferableGroupEntries = transferableGroup.Entries.Select(entry => entry.CloneSpecificDeep()).ToArray();
			var transferableGroupEditableElements = transferableGroup.EditableElements.Values.Select(element => element.CloneSpecificDeep()).ToArray();

			// Iterates an array copy so that removals from Entries do not disturb the enumeration.
			var transferableGroupEntriesArray = transferableGroup.Entries.ToArray();
			foreach (var entry in transferableGroupEntriesArray)
			{
				if (entry.Type == TransferableGroupEntryType.Transferable && entry.TransferableId == _transferableId)
				{
					transferableGroup.Entries.Remove(entry);
				}
			}
			model.UnsafeManuallyRemoveTransferables(new[] { _transferableId });

			var transferableGroupEditableElementsArray = transferableGroup.EditableElements.Values.ToArray();
			foreach (var element in transferableGroupEditableElementsArray)
			{
				// Matches on transferable id only, so editable elements of every type tied to this
				// transferable are removed.
				if (element.TransferableId == _transferableId)
				{
					transferableGroup.EditableElements.Remove(element.Key);
				}
			}
			model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroup.Header.Id);

			// Rebuilt on each redo, so a redo after an undo records the group as it currently
			// stands.
			_memento = new RemoveClothingTemplateCommand.Memento(transferableGroupEntries, transferableGroupEditableElements, transferable);
			NotifyEvents(eventNotifier);
			return true;
		}

		protected override bool IsMergableWith(LegacySyncCommandBase command)
		{
			// The command never merges, so the merge override below only throws.
			return false;
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, SpecificModel model, IEventNotifier eventNotifier)
		{
			throw new InvalidOperationException();
		}

		public override string ToString()
		{
			return string.Format("{0} ({1}, {2})", GetType(), _transferableGroupId, _transferableId);
		}

		private void NotifyEvents(IEventNotifier eventNotifier)
		{
			eventNotifier.NotifyNeedsUpdate(true, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
		}

		private sealed class Memento
		{
			public readonly TransferableGroupEntry[] transferableGroupEntries;
			public readonly TransferableGroupEditableElement[] transferableGroupEditableElements;
			public readonly Transferable transferable;

			public Memento(
				IEnumerable<TransferableGroupEntry> transferableGroupEntries,
				IEnumerable<TransferableGroupEditableElement> transferableGroupEditableElements,
				Transferable transferable)
			{
				this.transferableGroupEntries = transferableGroupEntries.ToArray();
				this.transferableGroupEditableElements = transferableGroupEditableElements.ToArray();
				this.transferable = transferable;
			}
		}
	}
}
