/*
 * Deletes a raster layer's node tree from an editable image's root layer group, through the base
 * class that clones, modifies and swaps layer groups. Before removing the node, it records the
 * path of the next raster layer so that the forward event can offer it as the new active layer.
 */
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Editing.History.Command
{
    public sealed class DeleteEditableImageRasterLayerCommand : EasyEditableImageModificationSyncCommandBase
    {
        private readonly EditableImageRasterLayerPath _path;
        /// <summary>
        /// Filled only inside ModifyRootLayerGroup, which the base runs once on first execution, so
        /// redo reuses the same candidate. It stays null when no next raster layer exists.
        /// </summary>
        private EditableImageRasterLayerPath _nextActiveRasterLayerCandidate;

        public DeleteEditableImageRasterLayerCommand(EditableImageRasterLayerPath path) : base(path.EditableImagePath)
        {
            _path = path;
            _nextActiveRasterLayerCandidate = null;
        }

        protected override void ModifyRootLayerGroup(
            HistoryManagerContext context,
            Model model,
            TiledBitmapProperty tiledBitmapProperty,
            InactiveLayerGroup rootLayerGroup)
        {
            // Looked up before RemoveLayerTree, while the deleted node is still in the tree to
            // search from.
            var nextRasterLayerNodeId = rootLayerGroup.GetNextRasterLayerNodeId(_path.NodeId);

            if (nextRasterLayerNodeId != null)
            {
                _nextActiveRasterLayerCandidate
                    = new EditableImageRasterLayerPath(_path.EditableImagePath, nextRasterLayerNodeId);
            }
            rootLayerGroup.RemoveLayerTree(_path.NodeId);
        }

        protected override void NotifyEventsForward(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate(false, false);
            // Only forward events carry the candidate. Undo uses the base NotifyEventsBack, which
            // raises the update without event args.
            eventNotifier.NotifyTransferableContentUpdated(
                _path.EditableImagePath.TransferableId,
                TransferableContentType.Image,
                new EditableImageUpdatedEventArgs(null, _nextActiveRasterLayerCandidate));
        }
    }
}
