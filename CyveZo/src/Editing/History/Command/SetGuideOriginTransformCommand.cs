/*
 * Undoable move of a hair group's guide origin to a new transform, built on the legacy sync
 * command base. The first roll-forward saves the current origin in a Memento, and later redos keep
 * it, so undo restores the origin from before the first application. Each path marks the hair
 * group's transferable as updated and raises notifications. Merges accept only another command
 * whose hair group path is equal, and take over its transform.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;
using Transform = CyveZo.Common.Types.Transform;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetGuideOriginTransformCommand : LegacySyncCommandBase
    {
        private readonly IHairGroupPath _hairGroupPath;
        private Transform _transform;
        private Memento memento;

        public SetGuideOriginTransformCommand(IHairGroupPath hairGroupPath, Transform transform)
        {
            _hairGroupPath = hairGroupPath;
            _transform = transform;
        }


        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // Undo needs an earlier roll-forward to have captured the old origin.
            if (memento is null)
                throw new InvalidOperationException();

            model.GetHairGroup(_hairGroupPath).Guide.Origin = memento.transform;

            model.MarkTransferableUpdatedSinceLastRevision(_hairGroupPath.TransferableId);

            // Undo passes false as the second NotifyNeedsUpdate flag, while roll-forward and merge
            // pass true.
            eventNotifier.NotifyNeedsUpdate(true, false);
            eventNotifier.NotifyTransferableContentUpdated(_hairGroupPath.TransferableId, TransferableContentType.Anything);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            var hairGroup = model.GetHairGroup(_hairGroupPath);
            // Captured only once, so a redo after undo does not overwrite the saved origin with
            // the new transform.
            if (memento is null)
                memento = new Memento {transform = hairGroup.Guide.Origin};

            hairGroup.Guide.Origin = _transform;

            model.MarkTransferableUpdatedSinceLastRevision(_hairGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(true, true);
            eventNotifier.NotifyTransferableContentUpdated(_hairGroupPath.TransferableId, TransferableContentType.Anything);

            return true;
        }

        /// <summary>
        /// Paths are compared with Equals rather than by reference, so merging depends on how the
        /// path type defines equality.
        /// </summary>
        protected override bool IsMergableWith(LegacySyncCommandBase command) => command is SetGuideOriginTransformCommand && Equals(((SetGuideOriginTransformCommand) command)._hairGroupPath, _hairGroupPath);

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            if (!(command is SetGuideOriginTransformCommand c))
                throw new InvalidOperationException();

            _transform = c._transform;

            model.GetHairGroup(_hairGroupPath).Guide.Origin = _transform;

            model.MarkTransferableUpdatedSinceLastRevision(_hairGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(true, true);
            // Roll-forward and undo each send a single Anything event; a merge instead sends
            // separate HairGuide and HairStrand events that carry the hair group path.
            eventNotifier.NotifyTransferableContentUpdated(_hairGroupPath.TransferableId, TransferableContentType.HairGuide, new HairGuideUpdatedEventArgs(_hairGroupPath));
            eventNotifier.NotifyTransferableContentUpdated(_hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(_hairGroupPath));

            return true;
        }

        public override string ToString() => $"{GetType()} (hairGroupPath: {_hairGroupPath}, transform: {_transform})";

        private sealed class Memento
        {
            public Transform transform;
        }
    }
}
