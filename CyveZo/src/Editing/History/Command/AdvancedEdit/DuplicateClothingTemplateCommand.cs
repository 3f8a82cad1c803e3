/*
 * Undoable command that copies one clothing template transferable inside a transferable group.
 * Redo deep-clones the source and gives the copy ids derived from a GUID kept on the command. It
 * also clones the source's Template editable element to point at the copy, adds both to the model
 * and the group, and records the new id in a memento. Undo uses that id to remove the copy's group
 * entries, its model transferable and its editable elements. Undo before any redo throws.
 */
using System;
using System.Linq;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using static CyveZo.Editing.Context;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using CyveZo.Common.Format;

namespace CyveZo.Editing.History.Command.AdvancedEdit
{
	public sealed class DuplicateClothingTemplateCommand : LegacySyncCommandBase
	{
		private readonly string _transferableGroupId;
		private readonly string _transferableId;
		private Guid? _guid;
		private DuplicateClothingTemplateCommand.Memento _memento;

		public DuplicateClothingTemplateCommand(string transferableGroupId, string transferableId)
			: base()
		{
			_transferableGroupId = transferableGroupId;
			_transferableId = transferableId;
			_memento = null;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			if (_memento == null)
			{
				throw new InvalidOperationException();
			}

			var transferableId = _memento.transferableId;

			var transferableGroup = model.TransferableGroups[_transferableGroupId];
			// Iterates an array copy so that entries can be removed from the group during the
			// loop.
			var transferableGroupEntriesArray = transferableGroup.Entries.ToArray();
			foreach (var entry in transferableGroupEntriesArray)
			{
				if (entry.Type == TransferableGroupEntryType.Transferable && entry.TransferableId == transferableId)
				{
					transferableGroup.Entries.Remove(entry);
				}
			}
			model.UnsafeManuallyRemoveTransferables(new[] { transferableId });

			var transferableGroupEditableElementsArray = transferableGroup.EditableElements.Values.ToArray();
			foreach (var element in transferableGroupEditableElementsArray)
			{
				// Matches on transferable id alone, so every editable element bound to the copy
				// goes, not only the Template one.
				if (element.TransferableId == _memento.transferableId)
				{
					transferableGroup.EditableElements.Remove(element.Key);
				}
			}
			
			model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroup.Header.Id);

			NotifyEvents(eventNotifier);
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			var transferableGroup = model.TransferableGroups[_transferableGroupId];
			var transferable = model.Transferables[_transferableId];

			// Throws unless the group lists the source as a transferable entry; nothing has been
			// changed in the model at that point.
			if (transferableGroup.Entries.All(entry => entry.Type != TransferableGroupEntryType.Transferable || entry.TransferableId != _transferableId))
			{
				throw new InvalidOperationException("Transferable " + _transferableId + " not found in TransferableGroup " + _transferableGroupId);
			}

			// clone
			var transferableClone = transferable.CloneSpecificDeep();

			// The GUID is made on the first run and reused on each later redo, so the copy gets
			// the same id, resource name and element key every time.
			var guid = _guid ?? Guid.NewGuid();
			_guid = guid;
			var newResourceName = ResourceNameUtil.GenerateTransferableResourceName("AdditionalClothingTemplate", guid);
			var newTransferableId = ResourceNameUtil.GenerateTransferableId("AdditionalClothingTemplate", guid);

			// A fresh header gives the copy its own id and resource name, while the display name
			// and custom data are copied from the source.
			transferableClone.Header = new TransferableHeader()
			{
				Id = newTransferableId,
				ResourceName = newResourceName,
				DisplayName = new LocalizedString(transferable.Header.DisplayName),
				Custom = transferable.Header.Custom.CloneSpecificDeep(),
			};
			transferableClone.TypeId = "TransferableType.Common.AdditionalClothingTemplate";

			transferableClone.UpdateAssets(updateInfo);
			transferableClone.RestoreAssets(restorationInfo);

			// First throws if the group has no Template element for the source; the clone exists
			// by then, but nothing has been added to the model or group yet.
			var editableElement = transferableGroup.EditableElements.Values.First(element => element.Type == TransferableGroupEditableElementType.Template && element.TransferableId == _transferableId).CloneSpecificDeep();
			// The "N" format writes the GUID as 32 hex digits with no hyphens.
			editableElement.Key = "Template_" + guid.ToString("N");
			editableElement.TransferableId = newTransferableId;

			model.UnsafeManuallyAddTransferables(new[] { transferableClone });
			transferableGroup.Entries.Add(TransferableGroupEntry.CreateTransferable(newTransferableId));
			transferableGroup.EditableElements.AddLast(editableElement.Key, editableElement);
			model.UnsafeManuallyRebuildParentTable();
			model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroup.Header.Id);

			// Undo needs only the new id, because redo adds items and never alters the source.
			_memento = new DuplicateClothingTemplateCommand.Memento(newTransferableId);
			NotifyEvents(eventNotifier);
			return true;
		}

		protected override bool IsMergableWith(LegacySyncCommandBase command)
		{
			// The command never merges, so reaching MergeAndRollForwardSync is an error and it
			// throws.
			return false;
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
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
			public readonly string transferableId;

			public Memento(
				string transferableId)
			{
				this.transferableId = transferableId;
			}
		}
	}
}
