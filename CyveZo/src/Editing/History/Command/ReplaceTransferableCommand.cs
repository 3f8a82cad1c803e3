/*
 * Undo/redo command that puts one transferable into the model through CloneAndReplaceTransferable
 * and restores whatever that call displaced. The first roll-forward records the displaced
 * transferables, the displaced groups and the avatar-update flag in a Memento. Roll-back removes
 * the transferable by its header id, reinserts the recorded items, normalizes the groups and sends
 * a content-updated event for each restored transferable. Failures are thrown straight to the
 * caller, and merging is refused.
 */
using System;
using System.Collections.Generic;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;

namespace CyveZo.Editing.History.Command {
	public sealed class ReplaceTransferableCommand : LegacySyncCommandBase {
		private Transferable transferable;
		private Memento memento;

		public ReplaceTransferableCommand(Transferable transferable) {
			this.transferable = transferable;
			this.memento = null;
		}

		#region Override
		protected override void RollBackSync(
			RestorationInfo restorationInfo,
			AssetUpdateInfo updateInfo,
			Model model,
			Context.IEventNotifier eventNotifier
		) {
			if (memento == null) {
				throw new InvalidOperationException();
			}

			// The new transferable is removed by id before the old ones are reinserted; a
			// displaced transferable with the same id therefore survives, whereas the reverse
			// order would remove it again.
			model.UnsafeManuallyRemoveTransferables(new List<string>() { transferable.Header.Id });
			model.UnsafeManuallyReplaceTransferables(memento.removedTransferable);
			model.UnsafeManuallyAddTransferableGroups(memento.removedTransferableGroup);
			model.UnsafeManuallyNormalizeTransferableGroup();

			eventNotifier.NotifyNeedsUpdate(memento.needsUpdateAvatar, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
			// Each restored transferable gets one Anything refresh; an empty removed list sends
			// none.
			foreach (var transferable in memento.removedTransferable) {
				eventNotifier.NotifyTransferableContentUpdated(transferable.Header.Id, TransferableContentType.Anything, null);
			}
		}

		protected override bool RollForwardSync(
			RestorationInfo restorationInfo,
			AssetUpdateInfo updateInfo,
			Model model,
			Context.IEventNotifier eventNotifier
		) {
			// The same stored transferable is passed on every redo, and the out values describe
			// only what this call displaced.
			model.CloneAndReplaceTransferable(
				restorationInfo,
				updateInfo,
				transferable,
				out bool needsUpdateAvatar,
				out List<Transferable> removedTransferable,
				out List<TransferableGroup> removedTransferableGroup
			);

			// Recorded once, so the undo data stays tied to the first replacement even after
			// repeated redo.
			if (memento == null) {
				memento = new Memento() {
					needsUpdateAvatar = needsUpdateAvatar,
					removedTransferable = removedTransferable,
					removedTransferableGroup = removedTransferableGroup,
				};
			}
			eventNotifier.NotifyNeedsUpdate(needsUpdateAvatar, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
			// Only the new transferable's content is refreshed on redo; the displaced ones are
			// covered by the group-list notification.
			eventNotifier.NotifyTransferableContentUpdated(transferable.Header.Id, TransferableContentType.Anything, null);

			return true;
		}

		protected override bool IsMergableWith(LegacySyncCommandBase command) {
			return false;
		}

		protected override bool MergeAndRollForwardSync(
			RestorationInfo restorationInfo,
			LegacySyncCommandBase command,
			Model model,
			Context.IEventNotifier eventNotifier
		) {
			// This should not be called because IsMergableWith() returns false.
			throw new InvalidOperationException();
		}

		override public string ToString() {
			return $"{GetType()} ({transferable.Header.Id})";
		}
		#endregion

		#region Memento
		/// <summary>
		/// Holds what the first replacement displaced, for use by undo.
		/// </summary>
		private sealed class Memento {
			public bool needsUpdateAvatar;
			public List<Transferable> removedTransferable;
			public List<TransferableGroup> removedTransferableGroup;
		}
		#endregion
	}
}
