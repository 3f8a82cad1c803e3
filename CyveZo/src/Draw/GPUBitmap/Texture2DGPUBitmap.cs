/*
 * Keeps a single bitmap-sized Texture2D in step with a tiled bitmap by re-uploading the tiles that
 * changed. Update first checks that the bitmap's property matches the one given at construction.
 * It then lists the tiles whose revision differs from the one last uploaded and lets the updater
 * job write those tiles into the texture's raw data. Finally it completes the job and applies the
 * texture to the GPU. Revisions are recorded while listing, so each change is uploaded once, and
 * the captured SynchronizationContext lets the finalizer post cleanup of an undisposed instance
 * back to the creating thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common.Revision;
using CyveZo.Draw.BitmapFormat;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.GPUBitmap
{
    public sealed class Texture2DGPUBitmap<T, S> : IGPUBitmap<T, S> where T : struct, IPixelType where S : struct, IPixelType
    {
        private readonly SynchronizationContext synchronizationContext;
        
        private readonly ITexture2DCreator texture2DCreator;
        private readonly ITexture2DUpdater texture2DUpdater;
        private readonly TiledBitmapProperty tiledBitmapProperty;
        private readonly Texture2D texture2D;
        /// <summary>
        /// Revision of each tile last written into texture2D, indexed [row, col] and set to
        /// Revision.Initial by the constructor.
        /// </summary>
        private Revision[,] revisions;
        private bool disposed;

        public Texture Texture { get { return texture2D; } }

        public interface ITexture2DCreator
        {
            Texture2D Create(BitmapSize bitmapSize);
        }
        
        /// <summary>
        /// Receives the list of changed tile coordinates rather than a rectangle, so only those
        /// tiles are passed for writing.
        /// </summary>
        public interface ITexture2DUpdater
        {
            JobHandle ScheduleUpdateJob(
                NativeArray<S> destination, 
                TiledBitmap<T> tiledBitmap, 
                IEnumerable<TileCoord> tileCoords, 
                JobHandle dependency);
        }
        
        public Texture2DGPUBitmap(
            ITexture2DCreator texture2DCreator, ITexture2DUpdater texture2DUpdater, TiledBitmapProperty tiledBitmapProperty)
        {
            // disposed is set before throwing so that the finalizer, which still runs after a
            // failed constructor, does nothing.
            if (SynchronizationContext.Current == null)
            {
                disposed = true;
                throw new InvalidOperationException("SynchronizationContext is null");
            }
            synchronizationContext = SynchronizationContext.Current;
            
            this.texture2DCreator = texture2DCreator;
            this.texture2DUpdater = texture2DUpdater;
            this.tiledBitmapProperty = tiledBitmapProperty;
            
            texture2D = texture2DCreator.Create(tiledBitmapProperty.bitmapSize);
            revisions = new Revision[tiledBitmapProperty.numTileRows, tiledBitmapProperty.numTileCols];
            disposed = false;
            // A texture that fails the checks is destroyed before the exception propagates.
            try
            {
                CheckTexture2D(texture2D);
            }
            catch (Exception)
            {
                if (texture2D != null) UnityEngine.Object.Destroy(texture2D);
                disposed = true;
                throw;
            }

            for (int row = 0; row < tiledBitmapProperty.numTileRows; ++row)
            {
                for (int col = 0; col < tiledBitmapProperty.numTileCols; ++col)
                {
                    revisions[row, col] = Revision.Initial;
                }
            }
        }

        /// <summary>
        /// Returns false when nothing changed and true after the changed tiles are uploaded; it
        /// blocks until the job and its dependency are complete.
        /// </summary>
        public bool Update(TiledBitmap<T> tiledBitmap, JobHandle dependency)
        {
            if (tiledBitmap == null)
            {
                throw new ArgumentNullException(nameof(tiledBitmap));
            }
            // Uses the == operator of TiledBitmapProperty, which compares sizes and tile counts,
            // so an equal property from another instance is accepted.
            if (tiledBitmap.property != tiledBitmapProperty)
            {
                throw new ArgumentException($"Property of {nameof(tiledBitmap)} mismatch");
            }
            
            var tileCoordsToUpdate = GetTileCoordsToUpdate(tiledBitmap);
            if (tileCoordsToUpdate.Count == 0)
            {
                // No tile updated
                return false;
            }
            
            // Needs the readable, uncompressed, single-mip texture that CheckTexture2D enforces.
            var nativeArray = texture2D.GetRawTextureData<S>();
            var jobHandle = texture2DUpdater.ScheduleUpdateJob(nativeArray, tiledBitmap, tileCoordsToUpdate, dependency);
            jobHandle.Complete();
            
            // Uploads to the GPU without mipmaps and keeps the CPU copy readable for the next
            // update.
            texture2D.Apply(false, false);
            return true;
        }

        /// <summary>
        /// Revisions are overwritten as changes are found, so a second call without edits returns
        /// an empty list.
        /// </summary>
        private List<TileCoord> GetTileCoordsToUpdate(TiledBitmap<T> tiledBitmap)
        {
            var tiledBitmapProperty = tiledBitmap.property;
            var numTileRows = tiledBitmapProperty.numTileRows;
            var numTileCols = tiledBitmapProperty.numTileCols;
            var ret = new List<TileCoord>();

            for (int row = 0; row < numTileRows; ++row)
            {
                for (int col = 0; col < numTileCols; ++col)
                {
                    var tileCoord = new TileCoord(row, col);
                    var tileRevision = tiledBitmap.GetRevision(tileCoord);
                    _ = tiledBitmap.GetTileReadOnly(tileCoord);
                    if (revisions[row, col] != tileRevision)
                    {
                        ret.Add(tileCoord);
                        revisions[row, col] = tileRevision;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The texture must be readable, have one mip level and use a format not in the compressed
        /// set.
        /// </summary>
        private static void CheckTexture2D(Texture2D texture2D)
        {
            if (texture2D == null)
            {
                throw new InvalidTexture2DException($"texture2D {texture2D} is null");
            }
            if (!texture2D.isReadable)
            {
                throw new InvalidTexture2DException($"texture2D {texture2D} is not readable");
            }
            if (texture2D.mipmapCount != 1)
            {
                throw new InvalidTexture2DException($"texture2D {texture2D} has mipmap");
            }
            if (TextureFormatUtil.IsCompressedTextureFormat(texture2D.format))
            {
                throw new InvalidTexture2DException($"texture2D {texture2D} is compressed format");
            }
        }

        public void Dispose()
        {
            if (disposed) return;
            
            // Only the texture is destroyed; the creator and updater are not disposed here.
            if (texture2D != null) UnityEngine.Object.Destroy(texture2D);
            disposed = true;
        }

        /// <summary>
        /// Posts the warning and Dispose to the captured context, so Unity objects are destroyed
        /// there rather than on the finalizer thread.
        /// </summary>
        ~Texture2DGPUBitmap()
        {
            if (!disposed)
            {
                synchronizationContext.Post(state =>
                {
                    UnityEngine.Debug.LogException(new InvalidOperationException(
                        $"{nameof(Texture2DGPUBitmap<T, S>)} is not disposed"));
                    Dispose();
                }, null);
            }
        }
    }
}
