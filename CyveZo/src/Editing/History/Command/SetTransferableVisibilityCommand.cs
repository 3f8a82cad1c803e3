/*
 * Undoable command that sets one transferable's IsVisible flag in the model. The first forward run
 * stores the previous flag in a memento, and rollback restores it, throwing if the memento was
 * never filled. Consecutive commands on the same transferable id merge into one step: the latest
 * flag becomes the target and the earliest original value stays the undo point. Each path marks
 * the transferable updated since the last revision and raises the same three notifications.
 */
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
	public sealed class SetTransferableVisibilityCommand : LegacySyncCommandBase
	{
		/// <summary>
		/// Holds the IsVisible value seen before the first forward run.
		/// </summary>
		private sealed class Memento
		{
			public readonly bool isVisible;
			public Memento(bool isVisible)
			{
				this.isVisible = isVisible;
			}
		}

		private readonly string _transferableId;

		/// <summary>
		/// Mutable because a merge replaces it with the later command's flag.
		/// </summary>
		private bool _isVisible;

		private Memento _memento;

		public SetTransferableVisibilityCommand(string transferableId, bool isVisible)
		{
			_transferableId = transferableId;
			_isVisible = isVisible;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			if (_memento == null)
			{
				throw new System.InvalidOperationException("memento is null");
			}
			// Restores the remembered value, not the inverse of _isVisible, so hide, show and hide
			// merged together still undo to the original state.
			model.Transferables[_transferableId].IsVisible = _memento.isVisible;
			model.MarkTransferableUpdatedSinceLastRevision(_transferableId);
			eventNotifier.NotifyNeedsUpdate(true, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
			eventNotifier.NotifyTransferableContentUpdated(_transferableId);
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			if (_memento == null)
			{
				// Recorded only when empty, so redoing after an undo does not overwrite the
				// original with the already-applied value.
				_memento = new Memento(model.Transferables[_transferableId].IsVisible);
			}
			model.Transferables[_transferableId].IsVisible = _isVisible;
			model.MarkTransferableUpdatedSinceLastRevision(_transferableId);
			eventNotifier.NotifyNeedsUpdate(true, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
			eventNotifier.NotifyTransferableContentUpdated(_transferableId);
			return true;
		}

		protected override bool IsMergableWith(LegacySyncCommandBase command)
		{
			if (!(command is SetTransferableVisibilityCommand setTransferableVisibilityCommand))
			{
				return false;
			}
			// Only commands on the same transferable id merge.
			return setTransferableVisibilityCommand._transferableId == _transferableId;
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
		{
			if (!(command is SetTransferableVisibilityCommand setTransferableVisibilityCommand))
			{
				throw new System.InvalidOperationException();
			}
			_isVisible = setTransferableVisibilityCommand._isVisible;
			model.Transferables[_transferableId].IsVisible = _isVisible;
			model.MarkTransferableUpdatedSinceLastRevision(_transferableId);
			eventNotifier.NotifyNeedsUpdate(true, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
			eventNotifier.NotifyTransferableContentUpdated(_transferableId);
			return true;
		}
	}
}
