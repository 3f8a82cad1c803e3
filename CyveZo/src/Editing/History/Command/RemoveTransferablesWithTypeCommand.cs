/*
 * Undo/redo command that removes, for each given type name, the transferable the model reports for
 * that type, and puts it back on undo. RollForwardAsync looks up an id per type, skips null or
 * empty ids, calls model.RemoveTransferables, and only on the first run stores what was removed in
 * a Memento. RollBackAsync needs that memento: it reinserts the removed transferables and groups,
 * normalizes the groups, then raises the same two notifications. Errors are passed to onError
 * instead of being thrown, and merging is never allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.History.Command {
	public sealed class RemoveTransferablesWithTypeCommand : LegacyAsyncCommandBase {
		private List<string> transferableTypes;
		private Memento memento;

		public RemoveTransferablesWithTypeCommand(IEnumerable<string> transferableTypes) {
			// The type list is copied once here, so every redo resolves the same types against the
			// model as it is at that moment.
			this.transferableTypes = transferableTypes.ToList();
			this.memento = null;
		}

		#region Override
		protected override void RollBackAsync(
			RestorationInfo restorationInfo,
			AssetUpdateInfo updateInfo,
			Model model,
			Context.IEventNotifier eventNotifier,
			Action onSuccess,
			Action<Exception> onError
		) {
			try {
				if (memento == null) {
					// Undoing before any roll-forward has nothing to restore; the catch below
					// sends this exception to onError.
					throw new InvalidOperationException();
				}

				// Transferables go back first, then groups, and normalization runs last so it sees
				// both restored sets.
				model.UnsafeManuallyReplaceTransferables(memento.removedTransferable);
				model.UnsafeManuallyAddTransferableGroups(memento.removedTransferableGroup);
				model.UnsafeManuallyNormalizeTransferableGroup();

				eventNotifier.NotifyNeedsUpdate(memento.needsUpdateAvatar, false);
				eventNotifier.NotifyTransferableGroupListUpdated();

				onSuccess();

			} catch( Exception e) {
				onError(e);
			}
		}

		protected override void RollForwardAsync(
			RestorationInfo restorationInfo,
			AssetUpdateInfo updateInfo,
			Model model,
			Context.IEventNotifier eventNotifier,
			Action<bool> onSuccess,
			Action<Exception> onError
		) {
			try {
				// The query is lazy, so the type-to-id lookups run while RemoveTransferables
				// enumerates it. Example: with types {a, b} and only a present, one id is removed.
				var transferableIds = transferableTypes
					.Select(type => model.GetTransferableIdOfType(type))
					.Where(id => !String.IsNullOrEmpty(id));

				model.RemoveTransferables(
					restorationInfo,
					transferableIds,
					out var needsUpdateAvatar,
					out var removedTransferable,
					out var removedTransferableGroup
				);

				// Only the first roll-forward records the memento; a later redo keeps the original
				// removal record.
				if (memento == null) {
					memento = new Memento() {
						needsUpdateAvatar = needsUpdateAvatar,
						removedTransferable = removedTransferable,
						removedTransferableGroup = removedTransferableGroup,
					};
				}
				eventNotifier.NotifyNeedsUpdate(needsUpdateAvatar, false);
				eventNotifier.NotifyTransferableGroupListUpdated();

				onSuccess(true);

			} catch( Exception e ) {
				onError(e);
			}
		}

		protected override bool IsMergableWith(LegacyAsyncCommandBase command) {
			return false;
		}

		protected override void MergeAndRollForwardAsync(
			RestorationInfo restorationInfo,
			LegacyAsyncCommandBase command,
			Model model,
			Context.IEventNotifier eventNotifier,
			Action<bool> onSuccess,
			Action<Exception> onError
		) {
			// This should not be called because IsMergableWith() returns false.
			onError(new InvalidOperationException());
		}

		override public string ToString() {
			return $"{GetType()} ({String.Join(", ", transferableTypes)})";
		}
		#endregion

		#region Memento
		/// <summary>
		/// Record of what the first removal took out, which undo uses to rebuild the model.
		/// </summary>
		private sealed class Memento {
			public bool needsUpdateAvatar;
			public List<Transferable> removedTransferable;
			public List<TransferableGroup> removedTransferableGroup;
		}
		#endregion
	}
}
