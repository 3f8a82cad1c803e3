/*
 * Undoable command that replaces the transform of an existing part origin on one transferable. It
 * needs the part origin to exist on every run and throws otherwise; it never creates or removes
 * one. The first roll-forward stores the current Transform in a memento, and undo assigns it back.
 * A merge with a later command for the same transferable swaps only the target transform, so the
 * run undoes to the transform from before the first command. Each change marks the transferable
 * itself, not its group, as updated since the last revision, and sends the same notifications.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetPartOriginTransformCommand : LegacySyncCommandBase
    {
        private readonly string transferableId;
        private Transform transform;
        private Memento memento;

        public SetPartOriginTransformCommand(string transferableId, Transform transform)
        {
            this.transferableId = transferableId;
            this.transform = transform;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            if (memento == null)
            {
                throw new InvalidOperationException();
            }
            PartOrigin partOrigin = model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin;
            // The check runs against the current model. If the part origin has been removed since,
            // undo throws instead of recreating it.
            if (partOrigin == null)
            {
                throw new InvalidOperationException("SetPartOriginTransformCommand can only be applied to transferable with part origin");
            }
            partOrigin.Transform = memento.transform;
            model.MarkTransferableUpdatedSinceLastRevision(transferableId);
            eventNotifier.NotifyNeedsUpdate(true, false);
            eventNotifier.NotifyTransferableContentUpdated(transferableId, TransferableContentType.Anything, null);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            PartOrigin partOrigin = model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin;
            if (partOrigin == null)
            {
                throw new InvalidOperationException("SetPartOriginTransformCommand can only be applied to transferable with part origin");
            }
            // The memento is taken only on the first run, after the part origin check passes, so a
            // redo keeps the original transform.
            if (memento == null)
            {
                memento = new Memento()
                {
                    transform = partOrigin.Transform,
                };
            }
            partOrigin.Transform = transform;
            model.MarkTransferableUpdatedSinceLastRevision(transferableId);
            eventNotifier.NotifyNeedsUpdate(true, false);
            eventNotifier.NotifyTransferableContentUpdated(transferableId, TransferableContentType.Anything, null);
            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Later commands for the same transferable merge regardless of the transform they
            // carry.
            return command is SetPartOriginTransformCommand other && other.transferableId == transferableId;
        }

        protected override bool MergeAndRollForwardSync(
            RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            if (!(command is SetPartOriginTransformCommand other))
            {
                throw new InvalidOperationException();
            }
            // The new target is stored before the model is checked, so this command keeps the
            // later transform even if the check below throws.
            transform = other.transform;
            PartOrigin partOrigin = model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin;
            if (partOrigin == null)
            {
                throw new InvalidOperationException("SetPartOriginTransformCommand can only be applied to transferable with part origin");
            }
            partOrigin.Transform = transform;
            model.MarkTransferableUpdatedSinceLastRevision(transferableId);
            eventNotifier.NotifyNeedsUpdate(true, false);
            eventNotifier.NotifyTransferableContentUpdated(transferableId, TransferableContentType.Anything, null);
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} (transferableId: {transferableId}, transform: {transform})";
        }

        private sealed class Memento
        {
            public Transform transform;
        }
    }
}
