/*
 * Undoable command that changes the localized display name in one transferable's header. Every
 * stored or assigned name is a new LocalizedString built from its source, so the model, the
 * command and its memento do not hold the same instance. The first roll-forward saves the current
 * name, and undo writes it back. A merge with a later command for the same transferable adopts the
 * later name. Each change marks the transferable as updated since the last revision. No event
 * notifier calls are made.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetTransferableDisplayNameCommand : LegacySyncCommandBase
    {
        private readonly string _transferableId;
        private LocalizedString _displayName;
        private Memento _memento;

        public SetTransferableDisplayNameCommand(string transferableId, LocalizedString displayName)
        {
            _transferableId = transferableId;
            // A new LocalizedString is built from the argument instead of keeping the caller's
            // instance.
            _displayName = new LocalizedString(displayName);
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            if (_memento == null)
            {
                throw new InvalidOperationException("memento is null");
            }
            // A new instance is built from the saved name, so the memento's own object never
            // enters the model and can be restored again.
            model.Transferables[_transferableId].Header.DisplayName = new LocalizedString(_memento.displayName);
            model.MarkTransferableUpdatedSinceLastRevision(_transferableId);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            if (_memento == null)
            {
                var current = model.Transferables[_transferableId].Header.DisplayName;
                _memento = new Memento(
                    current != null ? new LocalizedString(current) : new LocalizedString()
                );
            }
            model.Transferables[_transferableId].Header.DisplayName = new LocalizedString(_displayName);
            model.MarkTransferableUpdatedSinceLastRevision(_transferableId);
            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Any later rename of the same transferable merges, so consecutive edits of the name
            // undo as one step.
            return command is SetTransferableDisplayNameCommand other && other._transferableId == _transferableId;
        }

        protected override bool MergeAndRollForwardSync(
            RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            if (!(command is SetTransferableDisplayNameCommand other))
            {
                throw new InvalidOperationException();
            }
            // Keeps the later command's instance; from here on it is only read, since each write
            // builds a new LocalizedString from it.
            _displayName = other._displayName;
            model.Transferables[_transferableId].Header.DisplayName = new LocalizedString(_displayName);
            model.MarkTransferableUpdatedSinceLastRevision(_transferableId);
            return true;
        }

        private sealed class Memento
        {
            public readonly LocalizedString displayName;

            public Memento(LocalizedString displayName)
            {
                this.displayName = displayName;
            }
        }
    }
}
