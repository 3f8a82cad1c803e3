/*
 * Applies a blur brush to a tiled RGBA8 bitmap for one batch of stroke points. Render finds the
 * tiles touched by the points' padded bounding box and copies them into one contiguous,
 * tile-aligned image slice. It then schedules a RenderJob that blurs around each point in turn,
 * and one CopyBackJob per tile that writes the slice into writable tiles. The slice, the sample
 * buffer and the native point list are persistent containers owned by the renderer and reused or
 * reallocated on each call. Each Render therefore first completes the previous call's jobs, and
 * disposal does the same before releasing them.
 */
using System;
using System.Collections.Generic;
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Revision;
using CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush.Brush2d.BlurPoint
{
    public sealed class Blur2dRenderer
        : DisposableBase, IStrokeRenderer<TargetData, PixelType, Blur2dRendererParam, Blur2dRendererPoint>
    {
        /// <summary>
        /// Initial capacity of the handle list and the native point list; both can still grow
        /// beyond it.
        /// </summary>
        const int reservedCapacity = 100;

        /// <summary>
        /// Row-major copy of the tile-aligned rectangle of the bitmap covered by this call's tiles;
        /// it is reallocated on each Render with a non-empty tile set.
        /// </summary>
        UnmanagedValueMember<NativeArray<PixelType>> _imageSlice
            = new UnmanagedValueMember<NativeArray<PixelType>>(new NativeArray<PixelType>(0, Allocator.Persistent));

        /// <summary>
        /// Holds one point's blurred colours as floats before Store blends them into the slice.
        /// </summary>
        UnmanagedValueMember<NativeArray<Vector4>> _sampleBuffer
            = new UnmanagedValueMember<NativeArray<Vector4>>(new NativeArray<Vector4>(0, Allocator.Persistent));

        private readonly List<JobHandle> copyBackJobHandles = new List<JobHandle>(reservedCapacity);
        private readonly UnmanagedValueMember<NativeList<Blur2dRendererPoint>> _nativePoints = new UnmanagedValueMember<NativeList<Blur2dRendererPoint>>(new NativeList<Blur2dRendererPoint>(reservedCapacity, Allocator.Persistent));

        /// <summary>
        /// Handle of the jobs scheduled by the most recent Render; completing it finishes both the
        /// copy-back jobs and the RenderJob they depend on.
        /// </summary>
        JobHandle lastJobHandle = new JobHandle();

        /// <summary>
        /// Returns a handle the caller must complete before reading the written tiles. The handle
        /// is default when no tile is selected, and is otherwise not yet completed.
        /// </summary>
        public JobHandle Render(TargetData context, TiledBitmap<PixelType> tiledBitmap, Blur2dRendererParam param, Revision revision, List<Blur2dRendererPoint> points)
        {
            var nativePoints = _nativePoints.Body;
            DisposeCheck();

            // The previous call's jobs still read the point list, slice and sample buffer, so they
            // must finish before those containers are cleared or disposed below.
            lastJobHandle.Complete();
            nativePoints.Clear();
            foreach (var blur2dRendererPoint in points) nativePoints.Add(blur2dRendererPoint);

            // minsInt and maxsInt come back as the pixel corners of the tile-aligned rectangle
            // covering every selected tile, so the slice always holds whole tiles.
            var tilesToUpdate = GetTilesToUpdate(context, tiledBitmap.property, points, out var minsInt, out var maxsInt);
            if (tilesToUpdate.Count == 0) return default;
            var size = maxsInt - minsInt;
            var offset = minsInt;
            // Disposing the old slice is safe only because its jobs were completed above.
            _imageSlice.MoveOut().Dispose();
            _imageSlice = new
                UnmanagedValueMember<NativeArray<PixelType>>(new
                    NativeArray<PixelType>(size.x * size.y, Allocator.Persistent));
            var imageSlice = _imageSlice.Body;
            var tileSize = tiledBitmap.property.tileSize;
            // tileY holds the tile width and tileX the tile height, matching how they are used in
            // the loops below.
            var tileY = tileSize.x;
            var tileX = tileSize.y;
            var sizeX = size.x;
            foreach (var coord in tilesToUpdate)
            {
                var readOnlyTile = tiledBitmap.GetTileReadOnly(coord);
                // Coordinates without a tile are skipped, and their region of the slice keeps the
                // zeros the new NativeArray is cleared to by default.
                if (readOnlyTile == null) continue;

                var tile = readOnlyTile.Data;

                // These give the tile's top-left pixel in slice coordinates, e.g. tile size 256,
                // offset (256, 0) and tile (row 1, col 2) give minX 256 and minY 256.
                var minX = tileY * coord.col - offset.x;
                var minY = tileX * coord.row - offset.y;
                for (var j = 0; j < tileX; j++)
                {
                    var jSizeX = (j + minY) * sizeX;
                    var jTileX = j * tileY;
                    for (var i = 0; i < tileY; i++)
                    {
                        var iMinX = i + minX;
                        imageSlice[jSizeX + iMinX] = tile[jTileX + i];
                    }
                }
            }
            float maxRadius = 1f;
            foreach (var blur2dRendererPoint in points) maxRadius = Mathf.Max(blur2dRendererPoint.Radius, maxRadius);
            // The buffer is sized to a square of side 2(maxRadius + 1), which covers the widest
            // window Sample writes for any point. For example, a maximum radius of 10 gives 22 ×
            // 22 = 484 entries, and the radius never counts as below 1.
            var sampleAreaRadius = (int)((maxRadius + 1d) * 2d * ((maxRadius + 1d) * 2d));
            _sampleBuffer.MoveOut().Dispose();
            _sampleBuffer = new UnmanagedValueMember<NativeArray<Vector4>>(new NativeArray<Vector4>(sampleAreaRadius, Allocator.Persistent));
            // The last argument is the integer half of the bitmap width, the mirror line that
            // Store compares against in bitmap x.
            var renderJob = new RenderJob(
                imageSlice,
                size,
                offset,
                _sampleBuffer.Body,
                param,
                nativePoints,
                tiledBitmap.property.bitmapSize.x / 2
            );
            var dep = new JobHandle();
            // No dependency is needed because every earlier job was completed at the start of the
            // call.
            var renderJobHandle = renderJob.Schedule(dep);
            copyBackJobHandles.Clear();
            foreach (var coord in tilesToUpdate)
            {
                // A writable tile is requested for every selected coordinate, including those that
                // had no tile when the slice was filled, so blurred pixels are written there as
                // well.
                var tile = tiledBitmap.EnsureAndGetTileWritable(coord, revision);
                var copyBackJob = new
                    CopyBackJob(imageSlice, size, offset, tile.Data, tile.Size, coord);
                // Each copy-back waits for the render job, and each one writes only its own tile,
                // so the copy-backs can run in parallel.
                copyBackJobHandles.Add(copyBackJob.Schedule(renderJobHandle));
            }

            if (copyBackJobHandles.Count == 0)
            {
                lastJobHandle = default;
                return lastJobHandle;
            }

            // A single handle is returned as is, which avoids allocating a temporary array just to
            // combine one handle.
            if (copyBackJobHandles.Count == 1)
            {
                lastJobHandle = copyBackJobHandles[0];
                return lastJobHandle;
            }

            using (var nativeArray = NativeArrayUtil.ConvertToNativeArray(copyBackJobHandles, Allocator.Temp))
            {
                // The combined handle is kept in lastJobHandle so the next Render or disposal can
                // wait on it.
                lastJobHandle = JobHandle.CombineDependencies(nativeArray);
                return lastJobHandle;
            }
        }

        /// <summary>
        /// Scans every tile in the grid and keeps each one whose pixel rectangle overlaps the
        /// padded box around the points, growing the integer box to the union of the kept tiles.
        /// </summary>
        private static HashSet<TileCoord> GetTilesToUpdate(
            TargetData target,
            TiledBitmapProperty tiledBitmapProperty,
            List<Blur2dRendererPoint> points,
            out Vector2Int minsInt,
            out Vector2Int maxsInt
        )
        {
            var tilesToUpdateSet = new HashSet<TileCoord>();
            minsInt = new Vector2Int(Int32.MaxValue, Int32.MaxValue);
            maxsInt = new Vector2Int(Int32.MinValue, Int32.MinValue);
            // Without Info3dGenerated the set is empty and the out values stay at their extreme
            // start values; Render then returns before using them.
            if (target.Info3dGenerated == null) return tilesToUpdateSet;
            var numTileRows = tiledBitmapProperty.numTileRows;
            var numTileCols = tiledBitmapProperty.numTileCols;
            var tileSize = tiledBitmapProperty.tileSize;
            var tileSizeY = tileSize.y;
            var tileSizeX = tileSize.x;
            calc_update_aabb(points, out var mins, out var maxs);
            for (var row = 0; row < numTileRows; ++row)
            {
                for (var col = 0; col < numTileCols; ++col)
                {
                    var tileMinY = row * tileSizeY;
                    var tileMinX = col * tileSizeX;
                    var tileMaxY = (row + 1) * tileSizeY;
                    var tileMaxX = (col + 1) * tileSizeX;

                    // The test is inclusive on both sides, e.g. with 256-pixel tiles a box ending
                    // exactly at x = 256 also selects column 1.
                    var isOverlapY = tileMinY <= maxs.y && mins.y <= tileMaxY;
                    var isOverlapX = tileMinX <= maxs.x && mins.x <= tileMaxX;
                    var isOverlap = isOverlapY && isOverlapX;
                    if (!isOverlap) continue;
                    minsInt = Vector2Int.Min(minsInt, new Vector2Int(tileMinX, tileMinY));
                    maxsInt = Vector2Int.Max(maxsInt, new Vector2Int(tileMaxX, tileMaxY));
                    tilesToUpdateSet.Add(new TileCoord(row, col));
                }
            }

            return tilesToUpdateSet;
        }

        /// <summary>
        /// Computes the box around all points, each padded by 1.5 times its radius. For example, a
        /// point at (100, 40) with radius 10 spans (85, 25) to (115, 55). With no points the box
        /// collapses to the origin, so GetTilesToUpdate still selects tile (0, 0).
        /// </summary>
        private static void calc_update_aabb(
            List<Blur2dRendererPoint> points,
            out Vector2 mins,
            out Vector2 maxs)
        {
            if (points.Count == 0)
            {
                mins = Vector2.zero;
                maxs = Vector2.zero;
                return;
            }

            var maxX = Single.MinValue;
            var maxY = Single.MinValue;
            var minX = Single.MaxValue;
            var minY = Single.MaxValue;

            foreach (var point in points)
            {
                var extend = point.Radius * 1.5f;
                var max = point.Position + new Vector2(extend, extend);
                var min = point.Position - new Vector2(extend, extend);
                maxX = Mathf.Max(maxX, max.x);
                maxY = Mathf.Max(maxY, max.y);
                minX = Mathf.Min(minX, min.x);
                minY = Mathf.Min(minY, min.y);
            }

            mins = new Vector2(minX, minY);
            maxs = new Vector2(maxX, maxY);
        }

        /// <summary>
        /// Completes the last jobs before the three containers are handed over for release, so no
        /// running job still points at freed memory.
        /// </summary>
        protected override IDisposeData MoveToDisposeData()
        {
            lastJobHandle.Complete();
            return new DisposeData(_imageSlice.MoveOut(), _sampleBuffer.MoveOut(), _nativePoints.MoveOut());
        }

        class DisposeData : IDisposeData
        {
            readonly NativeArray<PixelType> imageSlice;
            readonly NativeArray<Vector4> sampleBuffer;
            readonly NativeList<Blur2dRendererPoint> nativePoints;

            public DisposeData(NativeArray<PixelType> imageSlice, NativeArray<Vector4> sampleBuffer, NativeList<Blur2dRendererPoint> nativePoints)
            {
                this.imageSlice = imageSlice;
                this.sampleBuffer = sampleBuffer;
                this.nativePoints = nativePoints;
            }

            public void DoDispose()
            {
                imageSlice.Dispose();
                sampleBuffer.Dispose();
                nativePoints.Dispose();
            }
        }

        /// <summary>
        /// Handles points one at a time: Sample reads only from the slice and writes into
        /// sampleBuffer, and Store then writes the blend back into the slice. A later point
        /// therefore sees the pixels already blurred by earlier points, so the order of the points
        /// matters.
        /// </summary>
        [BurstCompile]
        public struct RenderJob : IJob
        {
            private const float byteToFloat = 1f / 255f;
            private const float floatToByte = 255f;

            [NoAlias] private NativeArray<PixelType> imageSlice;
            [ReadOnly] private readonly Vector2Int imageSliceSize;
            [ReadOnly] private readonly Vector2Int imageSliceOffset;

            [NoAlias] private NativeArray<Vector4> sampleBuffer;

            [ReadOnly] private readonly Blur2dRendererParam param;
            [ReadOnly] private readonly NativeList<Blur2dRendererPoint> points;
            /// <summary>
            /// Half the bitmap width in bitmap x, used by Store to limit writes to one side when
            /// mirroring.
            /// </summary>
            [ReadOnly] private readonly int halfX;

            public RenderJob(
                NativeArray<PixelType> imageSlice,
                Vector2Int imageSliceSize,
                Vector2Int imageSliceOffset,
                NativeArray<Vector4> sampleBuffer,
                Blur2dRendererParam param,
                NativeList<Blur2dRendererPoint> points,
                int halfX
            )
            {
                this.imageSlice = imageSlice;
                this.imageSliceSize = imageSliceSize;
                this.imageSliceOffset = imageSliceOffset;
                this.sampleBuffer = sampleBuffer;
                this.param = param;
                this.points = points;
                this.halfX = halfX;
            }

            public void Execute()
            {
                for (var index = 0; index < points.Length; ++index)
                {
                    var blur2dRendererPoint = points[index];
                    Sample(blur2dRendererPoint);
                    Store(blur2dRendererPoint);
                }
            }

            /// <summary>
            /// For each slice pixel within a radius-plus-one window around the point, computes a
            /// blurred colour and writes it to sampleBuffer, row by row with a stride of the window
            /// width.
            /// </summary>
            private void Sample(Blur2dRendererPoint point)
            {
                var pointY = point.Position.y;
                var pointX = point.Position.x;
                var pointRadius = point.Radius;
                // The window is clamped to the slice, so pixels of the point's circle that lie
                // outside the slice are never read or written.
                var minY = Mathf.FloorToInt(Mathf.Clamp(pointY - pointRadius - imageSliceOffset.y, 0, imageSliceSize.y));
                var minX = Mathf.FloorToInt(Mathf.Clamp(pointX - pointRadius - imageSliceOffset.x, 0, imageSliceSize.x));
                var maxY = Mathf.FloorToInt(Mathf.Clamp(pointY + pointRadius - imageSliceOffset.y + 1, 0, imageSliceSize.y));
                var maxX = Mathf.FloorToInt(Mathf.Clamp(pointX + pointRadius - imageSliceOffset.x + 1, 0, imageSliceSize.x));
                var bufferOffset = maxX - minX;
                var pointRadiusSquared = point.Radius * point.Radius;
                for (var j = minY; j < maxY; j++)
                {
                    for (var i = minX; i < maxX; i++)
                    {
                        var diffY = pointY - imageSliceOffset.y - j;
                        var diffX = pointX - imageSliceOffset.x - i;
                        var radiusRatio = (diffX * diffX + diffY * diffY) / pointRadiusSquared;
                        float pointBrushOpacityRatio;
                        // The brush falloff (1 - d²/r²)² is 1 at the centre and 0 at or beyond the
                        // radius.
                        if (radiusRatio > 1d)
                        {
                            pointBrushOpacityRatio = 0f;
                        }
                        else
                        {
                            pointBrushOpacityRatio = (1f - radiusRatio) * (1f - radiusRatio); // ガウス関数っぽい
                        }

                        // The blur kernel radius shrinks from the centre outward, with a floor of
                        // blurRadiusRatio. With radius 10 and ratio 1, the centre gives 10 and a
                        // 21-row window, distance 5 gives 5.625, and the rim gives 1, i.e. a 3 × 3
                        // window.
                        var centerOpacity = Mathf.Max(pointRadius * pointBrushOpacityRatio, 1) * param.blurRadiusRatio;
                        var sum = centerOpacity * centerOpacity;
                        var origin = imageSlice[j * imageSliceSize.x + i];
                        var originAlpha = origin.a * byteToFloat;
                        // The kernel window is clamped to the slice, so pixels near its border are
                        // averaged from fewer neighbours.
                        var minBufferY = Mathf.FloorToInt(Mathf.Clamp(Mathf.Floor(j - centerOpacity), 0,
                            imageSliceSize.y));
                        var minBufferX =
                            Mathf.FloorToInt(Mathf.Clamp(Mathf.Floor(i - centerOpacity), 0, imageSliceSize.x));
                        var maxBufferY = Mathf.FloorToInt(Mathf.Clamp(Mathf.Floor(j + centerOpacity + 1), 0,
                            imageSliceSize.y));
                        var maxBufferX = Mathf.FloorToInt(Mathf.Clamp(Mathf.Floor(i + centerOpacity + 1), 0,
                            imageSliceSize.x));
                        var accumulatedOpacity = 0f;
                        var accumulatedOpacity2 = 0f;
                        var accumulatedColor = Vector3.zero;
                        var accumulatedAlpha = 0f;
                        for (var l = minBufferY; l < maxBufferY; l++)
                        {
                            for (var k = minBufferX; k < maxBufferX; k++)
                            {
                                var diffY2 = j - l;
                                var radiusRatio2 = ((i - k) * (i - k) + diffY2 * diffY2) / sum;
                                float filterOpacity;
                                // Corners of the square window outside the kernel circle still get
                                // a tiny weight, which keeps the sums above zero.
                                if (radiusRatio2 > 1)
                                {
                                    filterOpacity = 0.0001f;
                                }
                                else
                                {
                                    filterOpacity = (1f - radiusRatio2) * (1f - radiusRatio2);// ガウス関数っぽい
                                }

                                var pixel = imageSlice[l * imageSliceSize.x + k];
                                var pixelOpacity = pixel.a * byteToFloat;
                                var opacityProduct = filterOpacity * pixelOpacity;
                                accumulatedOpacity += opacityProduct;
                                accumulatedOpacity2 += filterOpacity;
                                // Colour is weighted by filter weight times alpha, so transparent
                                // neighbours add nothing to the average colour. Alpha, by
                                // contrast, is averaged by filter weight alone.
                                accumulatedColor += new Vector3(pixel.r, pixel.g, pixel.b) * byteToFloat * opacityProduct;
                                accumulatedAlpha += pixelOpacity * filterOpacity;
                            }
                        }

                        // The 1e-4 floor prevents division by zero when every neighbour is fully
                        // transparent, which leaves the colour near black.
                        var resultColor = accumulatedColor / Mathf.Max(accumulatedOpacity, 1e-4f);
                        // With alphaLocked the pixel keeps its own alpha and only its colour is
                        // blurred.
                        var resultAlpha = param.alphaLocked
                            ? originAlpha
                            : accumulatedAlpha / Mathf.Max(accumulatedOpacity2, 1e-4f);
                        sampleBuffer[(j - minY) * bufferOffset + (i - minX)] =
                            new Vector4(resultColor.x, resultColor.y, resultColor.z, resultAlpha);
                    }
                }
            }

            /// <summary>
            /// Blends the sampled colours into the slice as src × (1 - strength) + sampled ×
            /// strength, then rounds each channel to a byte.
            /// </summary>
            private void Store(Blur2dRendererPoint point)
            {
                var pointY = point.Position.y;
                var pointX = point.Position.x;
                var pointRadius = point.Radius;
                var minY = Mathf.FloorToInt(Mathf.Clamp(pointY - pointRadius - imageSliceOffset.y, 0, imageSliceSize.y));
                var minX = Mathf.FloorToInt(Mathf.Clamp(pointX - pointRadius - imageSliceOffset.x, 0, imageSliceSize.x));
                var maxY = Mathf.FloorToInt(Mathf.Clamp(pointY + pointRadius - imageSliceOffset.y + 1, 0, imageSliceSize.y));
                var maxX = Mathf.FloorToInt(Mathf.Clamp(pointX + pointRadius - imageSliceOffset.x + 1, 0, imageSliceSize.x));
                var bufferOffset = maxX - minX;
                // When mirroring, a point right of halfX writes only from the mirror line
                // rightward, and a point left of it writes only up to the line. For example, halfX
                // 512, offset 256, x 520 and radius 20 raise the first written column from 244 to
                // 256.
                var implMinX = Mathf.Max(minX, (param.isMirroring && pointX > halfX) ? halfX - imageSliceOffset.x : minX);
                var implMaxX = Mathf.Min(maxX, (param.isMirroring && pointX < halfX) ? halfX - imageSliceOffset.x : maxX);
                for (var j = minY; j < maxY; j++)
                {
                    for (var i = implMinX; i < implMaxX; i++)
                    {
                        // The buffer index uses the full window origin minX, not implMinX, so it
                        // matches the layout Sample wrote.
                        var color = sampleBuffer[(j - minY) * bufferOffset + (i - minX)];
                        var index2D = j * imageSliceSize.x + i;
                        var opacity = 1f - param.strength;
                        var src = imageSlice[index2D];
                        var sampledColor = new Vector4(src.r, src.g, src.b, src.a) * byteToFloat * opacity +
                                           color * param.strength;
                        imageSlice[index2D] = new PixelType(
                            (byte)Mathf.Round(sampledColor.x * floatToByte),
                            (byte)Mathf.Round(sampledColor.y * floatToByte),
                            (byte)Mathf.Round(sampledColor.z * floatToByte),
                            (byte)Mathf.Round(sampledColor.w * floatToByte)
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Copies one whole tile's rectangle from the slice into that tile. Because the slice is
        /// made of whole tiles, the rectangle is always fully inside it.
        /// </summary>
        public struct CopyBackJob : IJob
        {
            [ReadOnly] private readonly NativeArray<PixelType> imageSlice;
            [ReadOnly] private readonly Vector2Int imageSliceSize;
            [ReadOnly] private readonly Vector2Int imageSliceOffset;

            [WriteOnly] private NativeArray<PixelType> tile;
            [ReadOnly] private readonly TileSize tileSize;
            [ReadOnly] private readonly TileCoord tileCoord;

            public CopyBackJob(NativeArray<PixelType> imageSlice, Vector2Int imageSliceSize, Vector2Int imageSliceOffset,
                NativeArray<PixelType> tile, TileSize tileSize, TileCoord tileCoord)
            {
                this.imageSlice = imageSlice;
                this.imageSliceSize = imageSliceSize;
                this.imageSliceOffset = imageSliceOffset;
                this.tile = tile;
                this.tileSize = tileSize;
                this.tileCoord = tileCoord;
            }

            public void Execute()
            {
                var sizeX = imageSliceSize.x;
                var tileSizeY = tileSize.y;
                var tileSizeX = tileSize.x;
                var minY = tileSizeY * tileCoord.row - imageSliceOffset.y;
                var minX = tileSizeX * tileCoord.col - imageSliceOffset.x;
                for (var j = 0; j < tileSizeY; j++)
                {
                    var tileOffset = j * tileSizeX;
                    // This local is the slice index of the start of row j and hides the field of
                    // the same name.
                    var imageSliceOffset = (minY + j) * sizeX;
                    for (var i = 0; i < tileSizeX; i++)
                    {
                        var minX2 = minX + i;
                        tile[tileOffset + i] = imageSlice[imageSliceOffset + minX2];
                    }
                }
            }
        }
    }
}
