/*
 * Undoable command that sets one transferable's IsEditable flag in the model. RollForwardSync
 * records the flag's prior value in a memento on its first run only, and RollBackSync writes that
 * value back, throwing if no forward run has happened yet. Consecutive commands on the same
 * transferable id merge: the later command's flag replaces this one's target, while the memento
 * keeps the value from before the first. Every path marks the transferable updated since the last
 * revision and raises the same three notifications.
 */
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
	public sealed class SetTransferableEditabilityCommand : LegacySyncCommandBase
	{
		/// <summary>
		/// Holds the IsEditable value seen before the first forward run.
		/// </summary>
		private sealed class Memento
		{
			public readonly bool isEditable;
			public Memento(bool isEditable)
			{
				this.isEditable = isEditable;
			}
		}

		private readonly string _transferableId;

		/// <summary>
		/// Not readonly because a merge overwrites it with the later command's value.
		/// </summary>
		private bool _isEditable;

		private Memento _memento;

		public SetTransferableEditabilityCommand(string transferableId, bool isEditable)
		{
			_transferableId = transferableId;
			_isEditable = isEditable;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			if (_memento == null)
			{
				throw new System.InvalidOperationException("memento is null");
			}
			// Writes the remembered value rather than the negation of _isEditable, so after merges
			// undo still returns to the value before the first command.
			model.Transferables[_transferableId].IsEditable = _memento.isEditable;
			model.MarkTransferableUpdatedSinceLastRevision(_transferableId);
			eventNotifier.NotifyNeedsUpdate(true, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
			eventNotifier.NotifyTransferableContentUpdated(_transferableId);
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			// Captured only once, so a redo after an undo keeps the original value: start false,
			// set true, undo, redo, and the memento still holds false.
			if (_memento == null)
			{
				_memento = new Memento(model.Transferables[_transferableId].IsEditable);
			}
			model.Transferables[_transferableId].IsEditable = _isEditable;
			model.MarkTransferableUpdatedSinceLastRevision(_transferableId);
			eventNotifier.NotifyNeedsUpdate(true, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
			eventNotifier.NotifyTransferableContentUpdated(_transferableId);
			return true;
		}

		protected override bool IsMergableWith(LegacySyncCommandBase command)
		{
			if (!(command is SetTransferableEditabilityCommand setTransferableEditabilityCommand))
			{
				return false;
			}
			// Commands on different transferables never merge, even when both set the same flag.
			return setTransferableEditabilityCommand._transferableId == _transferableId;
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
		{
			if (!(command is SetTransferableEditabilityCommand setTransferableEditabilityCommand))
			{
				throw new System.InvalidOperationException();
			}
			// Only the target changes; the memento from the first forward run is kept.
			_isEditable = setTransferableEditabilityCommand._isEditable;
			model.Transferables[_transferableId].IsEditable = _isEditable;
			model.MarkTransferableUpdatedSinceLastRevision(_transferableId);
			eventNotifier.NotifyNeedsUpdate(true, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
			eventNotifier.NotifyTransferableContentUpdated(_transferableId);
			return true;
		}
	}
}
