/*
 * Adds an image as a new raster layer at the end of an editable image's root layer group. The
 * constructor checks that the pixel array fits the given size. On modification the pixels are
 * resampled when their size differs from the image's bitmap size, converted to RGBA bytes, and
 * wrapped in a raster layer under a new node id. The new layer's path is stored so the forward
 * event can name it as the layer to make active.
 */
using System;
using static CyveZo.Editing.Context;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Protobuf.Specifics;
using CyveZo.Restorable;
using CyveZo.Common.AssetTypes;
using UnityEngine;
using Color = UnityEngine.Color;
using Model = CyveZo.Common.SpecificTypes.Model;

namespace CyveZo.Editing.History.Command
{
    public sealed class LoadImageAsNewRasterLayerCommand : EasyEditableImageModificationSyncCommandBase
    {
        private readonly EditableImagePath _path;
        private readonly BitmapSize _bitmapSize;
        private readonly Color[] _pixels;
        
        private EditableImageRasterLayerPath _nextActiveRasterLayerCandidate;

        public LoadImageAsNewRasterLayerCommand(EditableImagePath path, BitmapSize bitmapSize, Color[] pixels) : base(path)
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
            _nextActiveRasterLayerCandidate = null;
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
            
            // The "N" format gives 32 hex digits with no hyphens, used as the new layer's node id.
            var nodeId = Guid.NewGuid().ToString("N");
            // The layer gets the next revision from the shared counter, so it is distinct from
            // earlier bitmaps.
            var rasterLayer = new InactiveRasterLayer(tiledBitmapProperty.bitmapSize, pixels, context.RevisionCounter.GenerateNext());
            var layerTree = InactiveLayerTree.CreateRasterLayer(nodeId, new LayerTreeParameterSet
            {
                Name = "Layer",
                CompositionMode = CompositionMode.CompositionNormal,
                Opacity = 1,
                Visibility = true
            }, rasterLayer);
            // Add appends, so the new layer is the last child of the root group.
            rootLayerGroup.Children.Add(layerTree);

            // This path stays null until this method has run, and the forward event passes it as
            // the next active layer.
            _nextActiveRasterLayerCandidate = new EditableImageRasterLayerPath(_path, nodeId);
        }
        
        protected override void NotifyEventsForward(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyTransferableContentUpdated(
                _path.TransferableId, TransferableContentType.Image, 
                new EditableImageUpdatedEventArgs(null, _nextActiveRasterLayerCandidate));
        }
    }
}
