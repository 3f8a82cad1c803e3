/*
 * Replaces the bitmap of an existing raster layer in an editable image with loaded pixels. The
 * constructor checks that the pixel array fits the given size. On modification the pixels are
 * resampled if their size differs from the image's bitmap size, converted to RGBA bytes, and put
 * into the layer found by node id. Undo and redo both send the same update event naming that
 * layer, so listeners reload it either way.
 */
using System;
using static CyveZo.Editing.Context;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Restorable;
using CyveZo.Common.AssetTypes;
using UnityEngine;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    public class LoadImageToEditableImageRasterLayerCommand : EasyEditableImageModificationSyncCommandBase
    {
        private readonly EditableImageRasterLayerPath _path;
        private readonly BitmapSize _bitmapSize;
        private readonly Color[] _pixels;
        
        public LoadImageToEditableImageRasterLayerCommand(EditableImageRasterLayerPath path, BitmapSize bitmapSize, Color[] pixels) : base(path.EditableImagePath)
        {
            // For example, a 4 by 3 size needs exactly 12 colors, and any other length is rejected
            // before the command is stored.
            if (pixels.Length != bitmapSize.NumPixels)
            {
                throw new ArgumentException($"Invalid {nameof(pixels)} length: {pixels.Length}, ({bitmapSize.x}, {bitmapSize.y})");
            }

            _path = path;
            _bitmapSize = bitmapSize;
            _pixels = pixels;
        }
        
        protected override void ModifyRootLayerGroup(HistoryManagerContext context, Model model, TiledBitmapProperty tiledBitmapProperty, InactiveLayerGroup rootLayerGroup)
        {
            // Same-size input is used as is; for example, a 512 by 512 image loaded into a 1024 by
            // 1024 bitmap is Lanczos-resampled to the larger size first.
            var loadingPixels = _bitmapSize.x == tiledBitmapProperty.bitmapSize.x &&
                                _bitmapSize.y == tiledBitmapProperty.bitmapSize.y
                ? _pixels
                : LanczosResizeUtil.Resize(_pixels, _bitmapSize.x, _bitmapSize.y,
                    tiledBitmapProperty.bitmapSize.x, tiledBitmapProperty.bitmapSize.y);

            // Each pixel takes four bytes in R, G, B, A order; the cast truncates, so a channel of
            // 0.5 gives 127, not 128.
            var pixels = new byte[tiledBitmapProperty.bitmapSize.NumPixels * 4];
            for (var i = 0; i < loadingPixels.Length; i++)
            {
                Color loadingPixel = loadingPixels[i];
                pixels[i * 4] = (byte)(loadingPixel.r * 255);
                pixels[i * 4 + 1] = (byte)(loadingPixel.g * 255);
                pixels[i * 4 + 2] = (byte)(loadingPixel.b * 255);
                pixels[i * 4 + 3] = (byte)(loadingPixel.a * 255);
            }
            
            // The new bitmap gets the next revision from the shared counter, so it is distinct
            // from the one it replaces.
            var rasterLayer = new InactiveRasterLayer(
                tiledBitmapProperty.bitmapSize, pixels, context.RevisionCounter.GenerateNext());
            // The node is looked up only after the bitmap is built; if the id is not in the tree,
            // the modification fails with the missing path in the message.
            var layerTree = rootLayerGroup.GetLayerTree(_path.NodeId);
            if (layerTree == null)
            {
                throw new InvalidOperationException($"Node {_path} not found");
            }

            layerTree.ReplaceRasterLayer(rasterLayer);
        }
        
        protected override void NotifyEventsForward(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyTransferableContentUpdated(
                _path.EditableImagePath.TransferableId, TransferableContentType.Image, 
                new EditableImageUpdatedEventArgs(_path, null));
        }
        
        /// <summary>
        /// Undo sends the same arguments as redo, so listeners refresh the same layer after either
        /// one.
        /// </summary>
        protected override void NotifyEventsBack(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyTransferableContentUpdated(
                _path.EditableImagePath.TransferableId, TransferableContentType.Image, 
                new EditableImageUpdatedEventArgs(_path, null));
        }
    }
}
