/*
 * Adds one empty raster layer at the end of an editable image's root layer group. The layer is
 * named from the next unused number. The modification step records the new layer's path, and the
 * forward notification then reports that path as the candidate for the next active raster layer.
 * The two delegates convert between a number and a layer name.
 */
using System;
using System.Linq;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Protobuf.Specifics;
using CyveZo.Restorable;
using Model = CyveZo.Common.SpecificTypes.Model;

namespace CyveZo.Editing.History.Command
{
    public sealed class AddNewEmptyRasterLayerCommand : EasyEditableImageModificationSyncCommandBase
    {
        private readonly EditableImagePath _path;
        /// <summary>
        /// Not readonly, because ModifyRootLayerGroup fills it in. It is null until that method has
        /// run, and NotifyEventsForward reports whatever value it holds.
        /// </summary>
        private EditableImageRasterLayerPath _nextActiveRasterLayerCandidate;
        private readonly Func<int, string> _layerNameFormatter;
        private readonly Func<string, int?> _layerNameIndexGetter;

        public AddNewEmptyRasterLayerCommand(EditableImagePath path, Func<int, string> layerNameFormatter, Func<string, int?> layerNameIndexGetter) :
            base(path)
        {
            _path = path;
            _nextActiveRasterLayerCandidate = null;
            _layerNameFormatter = layerNameFormatter;
            _layerNameIndexGetter = layerNameIndexGetter;
        }

        protected override void ModifyRootLayerGroup(HistoryManagerContext context, Model model,
            TiledBitmapProperty tiledBitmapProperty, InactiveLayerGroup rootLayerGroup)
        {
            // Takes the highest number found in the existing raster layer names and adds one. For
            // example, names parsed as 1, 3 and null (null counts as 0) give max(1, 3, 0, 0) + 1 =
            // 4. An empty group gives max(0) + 1 = 1. The appended 0 keeps Max from throwing on an
            // empty sequence.
            var newIndex = rootLayerGroup.RasterLayerTrees.Select(layerTree => _layerNameIndexGetter.Invoke(layerTree.ParameterSet.Name).GetValueOrDefault()).Concat(new[] {0}).Max() + 1;
            var newName = _layerNameFormatter.Invoke(newIndex);
            var id = Guid.NewGuid().ToString("N");
            // The new layer matches the image's bitmap size and takes the next value from the
            // shared revision counter.
            var layer = new InactiveRasterLayer(tiledBitmapProperty.bitmapSize, context.RevisionCounter.GenerateNext());
            var parameterSet = new LayerTreeParameterSet
            {
                Name = newName,
                CompositionMode = CompositionMode.CompositionNormal,
                Opacity = 1.0f,
                Visibility = true
            };
            var layerTree = InactiveLayerTree.CreateRasterLayer(id, parameterSet, layer);
            // Added last in Children, so the new layer goes after the existing ones.
            rootLayerGroup.Children.Add(layerTree);
            _nextActiveRasterLayerCandidate = new EditableImageRasterLayerPath(_path, id);
        }

        /// <summary>
        /// Sends the general update first, then an image content event whose second argument
        /// carries the new layer's path, so listeners can select the new layer.
        /// </summary>
        protected override void NotifyEventsForward(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate();
            eventNotifier.NotifyTransferableContentUpdated(_path.TransferableId,
                TransferableContentType.Image,
                new EditableImageUpdatedEventArgs(null, _nextActiveRasterLayerCandidate));
        }
    }
}
