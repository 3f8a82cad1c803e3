/*
 * Base class for brushes that render a batch of points into a tiled RGBA8 bitmap with Unity jobs.
 * Render waits for the previous batch, copies the points into a single persistent native list that
 * all jobs read, and asks the subclass which tiles the points touch. It then schedules one job per
 * tile and returns a handle covering all of them. Because that native list is reused, the previous
 * batch is completed before it is overwritten and again before disposal.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Unity.Collections;
using Unity.Jobs;
using CyveZo.Common;
using CyveZo.Common.Revision;
using RGBA8 = CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush
{
    public abstract class PointRendererBase<BrushParam, Point, JobType> : DisposableBase, IStrokeRenderer<TargetData, RGBA8.PixelType, BrushParam, Point>
        where BrushParam : struct
        where Point : unmanaged
        where JobType : struct, IJob
    {
        /// <summary>
        /// Reused each call to collect the per-tile job handles.
        /// </summary>
        private List<JobHandle> jobHandles = new List<JobHandle>(reservedCapacity);
        private const int reservedCapacity = 100;
        private JobHandle lastJobHandle;
        private UnmanagedValueMember<NativeList<Point>> _nativePoints = new UnmanagedValueMember<NativeList<Point>>(new NativeList<Point>(reservedCapacity, Allocator.Persistent));

        protected abstract HashSet<TileCoord> GetTilesToUpdate(TargetData context, TiledBitmapProperty tiledBitmapProperty, List<Point> points, BrushParam param);
        protected abstract JobType CreateRenderJob(TargetData context, NativeArray<RGBA8.PixelType> tile, TileSize tileSize, TileCoord tileCoord, BitmapSize bitmapSize, BrushParam param, NativeList<Point> points);
        
        public JobHandle Render(TargetData context, TiledBitmap<RGBA8.PixelType> tiledBitmap, BrushParam param, Revision revision, List<Point> points)
        {
            DisposeCheck();

            // The previous batch's jobs still read the shared native list, so they must finish
            // before it is cleared.
            lastJobHandle.Complete();
            
            NativeList<Point> nativePoints = _nativePoints.Body;
            nativePoints.Clear();
            foreach (Point p in points)
            {
                nativePoints.Add(p);
            }

            // The subclass decides which tiles to touch from the managed point list.
            HashSet<TileCoord> tileCoords = GetTilesToUpdate(context, tiledBitmap.property, points, param);
            
            jobHandles.Clear();
            foreach (TileCoord tileCoord in tileCoords)
            {
                // Creates the tile if needed and gets it writable under the given revision before
                // its job is scheduled.
                IWritableTile<RGBA8.PixelType> tile = tiledBitmap.EnsureAndGetTileWritable(tileCoord, revision);

                var job = CreateRenderJob(context, tile.Data, tiledBitmap.property.tileSize, tileCoord, context.bitmapSize, param, nativePoints);
                jobHandles.Add(job.Schedule());
            }

            // No tiles gives an empty handle, and one tile returns its own handle without
            // combining.
            if (jobHandles.Count == 0)
            {
                lastJobHandle = new JobHandle();
                return lastJobHandle;
            }
            if (jobHandles.Count == 1)
            {
                lastJobHandle = jobHandles[0];
                return lastJobHandle;
            }
            // The temporary array only feeds CombineDependencies and is disposed right after.
            using (NativeArray<JobHandle> array = NativeArrayUtil.ConvertToNativeArray(jobHandles, Allocator.Temp))
            {
                lastJobHandle = JobHandle.CombineDependencies(array);
                return lastJobHandle;
            }
        }

        /// <summary>
        /// Waits for outstanding jobs so the native list is not freed while a job reads it.
        /// </summary>
        protected override IDisposeData MoveToDisposeData()
        {
            lastJobHandle.Complete();
            return new DisposeData(_nativePoints.MoveOut());
        }
        
        private sealed class DisposeData : IDisposeData
        {
            private readonly NativeList<Point> nativePoints;

            public DisposeData(NativeList<Point> nativePoints)
            {
                this.nativePoints = nativePoints;
            }

            public void DoDispose()
            {
                nativePoints.Dispose();
            }
        }
    }
}
