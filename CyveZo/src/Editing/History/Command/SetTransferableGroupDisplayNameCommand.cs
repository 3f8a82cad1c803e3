/*
 * Undoable command that replaces a transferable group's header display name. The first forward run
 * snapshots the current name into a memento, using an empty LocalizedString when it is null, and
 * rollback writes a new instance built from that snapshot. Commands on the same group id merge, so
 * a series of renames becomes one history step whose undo returns to the name before the first.
 * None of these paths raises events through the notifier; each only marks the group updated since
 * the last revision.
 */
using JetBrains.Annotations;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Protobuf;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
	public sealed class SetTransferableGroupDisplayNameCommand : LegacySyncCommandBase
	{
		/// <summary>
		/// Holds the display name seen before the first forward run; never null.
		/// </summary>
		private sealed class Memento
		{
			[NotNull]
			public readonly LocalizedString displayName;
			public Memento([NotNull] LocalizedString displayName)
			{
				this.displayName = displayName;
			}
		}

		private readonly string _transferableGroupId;
		private LocalizedString _displayName;

		private Memento _memento;

		public SetTransferableGroupDisplayNameCommand(string transferableGroupId, LocalizedString displayName)
		{
			_transferableGroupId = transferableGroupId;
			// Stored as a new LocalizedString built from the argument instead of keeping the
			// caller's instance.
			_displayName = new LocalizedString(displayName);
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			if (_memento == null)
			{
				throw new System.InvalidOperationException("memento is null");
			}
			// Assigns a new instance, so the memento's own object never becomes the model's value
			// and stays available for later undos.
			model.TransferableGroups[_transferableGroupId].Header.DisplayName = new LocalizedString(_memento.displayName);
			model.MarkTransferableGroupUpdatedSinceLastRevision(_transferableGroupId);
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			if (_memento == null)
			{
				LocalizedString displayName = model.TransferableGroups[_transferableGroupId].Header.DisplayName;
				// A null current name is recorded as an empty LocalizedString to keep the memento
				// field non-null; undo therefore leaves an empty name rather than null.
				_memento = new Memento((displayName == null) ? new LocalizedString() : new LocalizedString(displayName));
			}
			model.TransferableGroups[_transferableGroupId].Header.DisplayName = new LocalizedString(_displayName);
			model.MarkTransferableGroupUpdatedSinceLastRevision(_transferableGroupId);
			return true;
		}

		protected override bool IsMergableWith(LegacySyncCommandBase command)
		{
			if (!(command is SetTransferableGroupDisplayNameCommand setTransferableGroupDisplayNameCommand))
			{
				return false;
			}
			// Renames of different groups stay separate history steps.
			return setTransferableGroupDisplayNameCommand._transferableGroupId == _transferableGroupId;
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
		{
			if (!(command is SetTransferableGroupDisplayNameCommand setTransferableGroupDisplayNameCommand))
			{
				throw new System.InvalidOperationException();
			}
			// Only the target name changes; the memento captured by the first forward run is kept.
			_displayName = setTransferableGroupDisplayNameCommand._displayName;
			model.TransferableGroups[_transferableGroupId].Header.DisplayName = new LocalizedString(_displayName);
			model.MarkTransferableGroupUpdatedSinceLastRevision(_transferableGroupId);
			return true;
		}
	}
}
