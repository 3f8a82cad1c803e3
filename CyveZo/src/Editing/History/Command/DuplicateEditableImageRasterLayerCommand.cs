/*
 * Duplicates a layer tree of an editable image, naming the copy with the given postfix, through
 * the base class that clones and swaps layer groups. The new node's path is kept as the candidate
 * active layer in the forward event.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Editing.History.Command
{
    public class DuplicateEditableImageRasterLayerCommand : EasyEditableImageModificationSyncCommandBase
    {
        private readonly EditableImageRasterLayerPath _path;
        private EditableImageRasterLayerPath _nextActiveRasterLayerCandidate;
        private readonly string _copyPostfix;

        public DuplicateEditableImageRasterLayerCommand(EditableImageRasterLayerPath path, string copyPostfix) : base(path.EditableImagePath)
        {
            _path = path;
            _nextActiveRasterLayerCandidate = null;
            _copyPostfix = copyPostfix;
        }

        protected override void ModifyRootLayerGroup(
            HistoryManagerContext context,
            Model model,
            TiledBitmapProperty tiledBitmapProperty,
            InactiveLayerGroup rootLayerGroup)
        {
            // A null result means the node was not found. The throw aborts execution after the
            // base has cloned the layer groups but before anything is assigned to the image.
            var childNodeId = rootLayerGroup.DuplicateLayerTree(_path.NodeId, _copyPostfix);

            if (childNodeId == null)
                throw new InvalidOperationException($"Node {_path} not found");

            // The base calls ModifyRootLayerGroup only on first execution, so redo sends this same
            // candidate.
            _nextActiveRasterLayerCandidate = new EditableImageRasterLayerPath(_path.EditableImagePath, childNodeId);
        }

        /// <summary>
        /// Undo uses the base NotifyEventsBack, which names no active layer.
        /// </summary>
        protected override void NotifyEventsForward(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(
                _path.EditableImagePath.TransferableId,
                TransferableContentType.Image,
                new EditableImageUpdatedEventArgs(null, _nextActiveRasterLayerCandidate));
        }
    }
}
