/*
 * Copies a rectangular block of tiles from a tiled bitmap into a flat destination pixel array,
 * scheduling one Burst job per tile coordinate. ScheduleUpdateJob walks rows minRow to maxRow-1
 * and columns minCol to maxCol-1. It shifts each coordinate so the block's top-left tile lands in
 * destination cell (0,0). Coordinates holding a tile get an UpdateJob and those without one get a
 * ClearJob, all after the given dependency and sharing one raw pointer into the destination. The
 * combined handle is completed before it is returned, so the destination is filled once the call
 * returns.
 */
using System;
using System.Collections.Generic;
using Unity.Burst;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Jobs;
using CyveZo.Draw.GPUBitmap;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.BitmapFormat.RGBA8
{
    public sealed partial class PatchTextureUpdater : PatchUpdateGPUBitmap<PixelType, PixelType>.IPatchTextureUpdater
    {
        /// <summary>
        /// Reused across calls to collect this call's job handles; it is cleared at the start of
        /// each call, so only the latest block's handles remain in it.
        /// </summary>
        private readonly List<JobHandle> _ScheduleUpdateJob_jobHandles = new List<JobHandle>();

        public unsafe JobHandle ScheduleUpdateJob
        (
            NativeArray<PixelType> destination,
            BitmapSize destBitmapSize,
            TiledBitmap<PixelType> tiledBitmap,
            int minRow, int minCol, int maxRow, int maxCol,
            JobHandle dependency
        )
        {
            // The source bitmap size is passed to every job so that tiles along the right and
            // bottom edges copy only their in-bitmap part.
            var bitmapSize = tiledBitmap.property.bitmapSize;
            var tileSize = tiledBitmap.property.tileSize;
            _ScheduleUpdateJob_jobHandles.Clear();
            for (var row = minRow; row < maxRow; ++row)
            {
                for (var col = minCol; col < maxCol; ++col)
                {
                    var coord = new TileCoord(row, col);
                    var tile = tiledBitmap.GetTileReadOnly(coord);
                    // Destination cells are counted from the block's corner, e.g. minRow 3, minCol
                    // 5 and tile (4,7) give destination cell (1,2).
                    var destCoord = new TileCoord(row - minRow, col - minCol);
                    // A coordinate whose tile the bitmap returns as null is handed to ClearJob
                    // instead of being copied.
                    if (tile == null)
                    {
                        var updateJob = new ClearJob(bitmapSize, tileSize,
                            destBitmapSize, destCoord, (PixelType*)destination.GetUnsafePtr());
                        _ScheduleUpdateJob_jobHandles.Add(updateJob.Schedule(dependency));
                    }
                    else
                    {
                        var updateJob = new UpdateJob(bitmapSize, tileSize,
                            destBitmapSize, tile.Data, destCoord, (PixelType*)destination.GetUnsafePtr());
                        _ScheduleUpdateJob_jobHandles.Add(updateJob.Schedule(dependency));
                    }
                }
            }

            // CombineDependencies needs a native array of handles, so the list is copied into a
            // temporary one that the using block disposes.
            using (var array = new NativeArray<JobHandle>(_ScheduleUpdateJob_jobHandles.ToArray(), Allocator.Temp))
            {
                var jobHandle = JobHandle.CombineDependencies(array);
                // Completing here blocks until every tile job has run, so the handle returned to
                // the caller is already finished.
                jobHandle.Complete();
                return jobHandle;
            }
        }

        [BurstCompile(CompileSynchronously = true)]
        private struct UpdateJob : IJob
        {
            [ReadOnly] private readonly BitmapSize destBitmapSize;
            [ReadOnly] private readonly BitmapSize bitmapSize;
            [ReadOnly] private readonly TileSize tileSize;
            [ReadOnly] private readonly NativeArray<PixelType> tile;
            [ReadOnly] private readonly TileCoord tileCoord;
            /// <summary>
            /// Jobs reject pointer fields unless NativeDisableUnsafePtrRestriction is set.
            /// </summary>
            [NativeDisableUnsafePtrRestriction] private readonly unsafe PixelType* destination;

            public unsafe UpdateJob(BitmapSize bitmapSize, TileSize tileSize,
                BitmapSize destBitmapSize, NativeArray<PixelType> tile, TileCoord tileCoord, PixelType* destination)
            {
                this.bitmapSize = bitmapSize;
                this.tileSize = tileSize;
                this.destBitmapSize = destBitmapSize;
                this.tile = tile;
                this.tileCoord = tileCoord;
                this.destination = destination;
            }

            /// <summary>
            /// Copies one tile into its cell: the source row stride is the tile width and the
            /// destination row stride is the destination bitmap width, so pixel (j, i) of the tile
            /// goes to destination index (offsetY + j) * destBitmapSize.x + offsetX + i.
            /// </summary>
            public unsafe void Execute()
            {
                var offsetY = tileSize.y * tileCoord.row;
                var offsetX = tileSize.x * tileCoord.col;
                var tileData0Count = tileSize.x;
                var offsetX2 = destBitmapSize.x;
                // edge of bitmap
                var tileCountY = Math.Min(tileSize.y, bitmapSize.y - offsetY);
                // The counts are clipped against the source bitmap, e.g. tile width 256, bitmap
                // width 600 and column 2 give offsetX 512 and min(256, 88) = 88 columns copied; a
                // zero or negative count copies nothing.
                var tileCountX = Math.Min(tileSize.x, bitmapSize.x - offsetX);

                for (var j = 0; j < tileCountY; j++)
                {
                    for (var i = 0; i < tileCountX; i++)
                    {
                        var row = offsetY + j;
                        var col = offsetX + i;
                        destination[row * offsetX2 + col] = tile[j * tileData0Count + i];
                    }
                }
            }
        }

        [BurstCompile(CompileSynchronously = true)]
        private partial struct ClearJob : IJob
        {
            /// <summary>
            /// Scheduled for coordinates with no tile; it carries the same placement data as
            /// UpdateJob but no source pixels, and takes the destination as a raw pointer in the
            /// same way.
            /// </summary>
            [ReadOnly] private readonly BitmapSize destBitmapSize;
            [ReadOnly] private readonly BitmapSize bitmapSize;
            [ReadOnly] private readonly TileSize tileSize;
            [ReadOnly] private readonly TileCoord tileCoord;
            [NativeDisableUnsafePtrRestriction] private readonly unsafe PixelType* destination;

            public unsafe ClearJob(BitmapSize bitmapSize, TileSize tileSize,
                BitmapSize destBitmapSize, TileCoord tileCoord, PixelType* destination)
            {
                this.bitmapSize = bitmapSize;
                this.tileSize = tileSize;
                this.destBitmapSize = destBitmapSize;
                this.tileCoord = tileCoord;
                this.destination = destination;
            }
        }
    }
}
