/*
 * Keeps a GPU render texture in step with a tiled bitmap by uploading only the region whose tiles
 * changed. Update compares each tile's revision with the one last uploaded and takes the bounding
 * box of the changed tiles. It then picks the smallest square patch texture (64, 128, 256, ...
 * pixels) that covers the box, or the full-size staging texture when none does. The patch updater
 * job fills that CPU-side texture from the tiles; the job is completed, the texture is applied to
 * the GPU, and the texture is blitted into the render texture at the patch position. The
 * constructor needs a SynchronizationContext, which the finalizer uses to post cleanup of an
 * undisposed instance back to that thread.
 */
using System;
using System.Threading;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common.Revision;
using CyveZo.Draw.BitmapFormat;
using CyveZo.Draw.TextureBlitter;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.GPUBitmap
{
    /// <summary>
    /// Thrown by several of the texture checks below when a created texture does not meet their
    /// rules.
    /// </summary>
    public sealed class InvalidTexture2DException : Exception
    {
        public InvalidTexture2DException(string message): base(message)
        { }
    }

    public sealed class PatchUpdateGPUBitmap<T, S> : IGPUBitmap<T, S> where T : struct, IPixelType where S : struct, IPixelType
    {
        /// <summary>
        /// Side length of the smallest patch texture; patch i is this value shifted left by i, so
        /// 64, 128, 256 and so on.
        /// </summary>
        private const int minPatchTextureSize = 1 * 64;
        /// <summary>
        /// Caps the loop in CreatePatchTextures, which runs while the count is at most this value,
        /// so up to nine patch textures (64 to 16384 pixels) can be created.
        /// </summary>
        private const int maxNumPatchTextures = 8;

        /// <summary>
        /// Captured in the constructor so the finalizer can post Dispose to the creating thread.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;
        
        private readonly IRenderTextureCreator renderTextureCreator;
        private readonly IPatchTextureUpdater patchTextureUpdater;
        private readonly ITextureBlitter textureBlitter;
        private readonly TiledBitmapProperty tiledBitmapProperty;

        /// <summary>
        /// The texture exposed through Texture; every patch is blitted into it, so it accumulates
        /// the whole image.
        /// </summary>
        private readonly RenderTexture renderTexture;
        /// <summary>
        /// Bitmap-sized staging texture, used when the changed region is larger than every patch
        /// texture.
        /// </summary>
        private readonly Texture2D fullPatchTexture;
        /// <summary>
        /// Square staging textures ordered from smallest to largest, each no larger than the bitmap
        /// in either dimension.
        /// </summary>
        private readonly Texture2D[] patchTextures;

        /// <summary>
        /// Revision of each tile as last copied into the render texture, indexed [row, col].
        /// </summary>
        private Revision[,] revisions;

        private bool disposed;
        
        public Texture Texture { get { return renderTexture; } }
        
        public interface IRenderTextureCreator
        {
            RenderTexture Create(BitmapSize bitmapSize);
        }

        /// <summary>
        /// Used both for the full-size staging texture and for every patch texture.
        /// </summary>
        public interface IPatchTextureCreator
        {
            Texture2D Create(BitmapSize bitmapSize);
        }
        
        /// <summary>
        /// Schedules a job that writes the tiles in the range given by minRow, minCol, maxRow and
        /// maxCol of tiledBitmap into destination, whose size is destBitmapSize.
        /// </summary>
        public interface IPatchTextureUpdater
        {
            JobHandle ScheduleUpdateJob(
                NativeArray<S> destination, 
                BitmapSize destBitmapSize,
                TiledBitmap<T> tiledBitmap, 
                int minRow, 
                int minCol, 
                int maxRow, 
                int maxCol,
                JobHandle dependency);
        }
        
        public PatchUpdateGPUBitmap(
            IRenderTextureCreator renderTextureCreator, 
            IPatchTextureCreator patchTextureCreator,
            IPatchTextureUpdater patchTextureUpdater,
            ITextureBlitter textureBlitter,
            TiledBitmapProperty tiledBitmapProperty)
        {
            // Checked first, and disposed is set before throwing, because the finalizer still runs
            // on an object whose constructor threw and must then find nothing to clean up.
            if (SynchronizationContext.Current == null)
            {
                disposed = true;
                throw new InvalidOperationException("SynchronizationContext is null");
            }
            
            // Anything created before a failure is destroyed in the catch block, and the blitter
            // is disposed there too, just as Dispose would do.
            try
            {
                synchronizationContext = SynchronizationContext.Current;
                
                this.renderTextureCreator = renderTextureCreator;
                this.patchTextureUpdater = patchTextureUpdater;
                this.textureBlitter = textureBlitter;
                this.tiledBitmapProperty = tiledBitmapProperty;

                renderTexture = renderTextureCreator.Create(tiledBitmapProperty.bitmapSize);
                fullPatchTexture = patchTextureCreator.Create(tiledBitmapProperty.bitmapSize);
                // If this throws, CreatePatchTextures has already destroyed its own textures and
                // the field is still null, so the catch block skips it.
                patchTextures = CreatePatchTextures(patchTextureCreator, tiledBitmapProperty.bitmapSize);
                revisions = new Revision[tiledBitmapProperty.numTileRows, tiledBitmapProperty.numTileCols];
                disposed = false;
                
                // Checked after all creation so that the catch block can destroy textures that
                // fail a check.
                CheckTexture2D(fullPatchTexture);
                CheckRenderTexture(renderTexture);
            }
            catch (Exception)
            {
                if (renderTexture != null) UnityEngine.Object.Destroy(renderTexture);
                if (fullPatchTexture != null) UnityEngine.Object.Destroy(fullPatchTexture);
                if (patchTextures != null)
                {
                    for (int i = 0; i < patchTextures.Length; i++)
                    {
                        if (patchTextures[i] != null) UnityEngine.Object.Destroy(patchTextures[i]);
                    }
                }
                textureBlitter.Dispose();
                disposed = true;
                throw;
            }

            // Every tile starts at Revision.Initial, so the first Update uploads only tiles whose
            // revision differs from it.
            for (int row = 0; row < tiledBitmapProperty.numTileRows; ++row)
            {
                for (int col = 0; col < tiledBitmapProperty.numTileCols; ++col)
                {
                    revisions[row, col] = Revision.Initial;
                }
            }
        }

        /// <summary>
        /// Returns false when no tile revision changed since the last call, and true after the
        /// changed region has been uploaded and blitted. The job is completed inside this call, so
        /// it blocks until the dependency and the copy are done.
        /// </summary>
        public bool Update(TiledBitmap<T> tiledBitmap, JobHandle dependency)
        {
            if (tiledBitmap == null)
            {
                throw new ArgumentNullException(nameof(tiledBitmap));
            }
            if (!GetTileRectToUpdate(tiledBitmap, out var minRow, out var minCol, out var maxRow, out var maxCol))
            {
                // No tile updated
                return false;
            }
            var bitmapSize = tiledBitmapProperty.bitmapSize;
            var tileSize = tiledBitmapProperty.tileSize;
            // Pixel rectangle of the changed tiles: for 32-pixel tiles and changed columns 8 to 9
            // in row 0, x is 256, y is 0, width is 64 and height is 32.
            int x = minCol * tileSize.x;
            int y = minRow * tileSize.y;
            int width = (maxCol - minCol + 1) * tileSize.x;
            int height = (maxRow - minRow + 1) * tileSize.y;

            // Null means the rectangle is larger than every patch texture; this includes a bitmap
            // smaller than 64 pixels, which has no patch textures at all.
            var optionalIndex = SelectPatchTextureIndex(width, height);
            int updateX, updateY;
            Texture2D texture;
            if (optionalIndex != null)
            {
                var patchTextureSize = minPatchTextureSize << optionalIndex.Value;
                texture = patchTextures[optionalIndex.Value];
                // Shifts the patch left or up so it stays inside the tile grid. A patch is never
                // larger than the bitmap, and the grid is at least the bitmap size, so the result
                // is never negative. With ten 32-pixel tile columns (320 pixels) and a 64-pixel
                // patch, x is limited to 256.
                x = Mathf.Min(x, tileSize.x * tiledBitmapProperty.numTileCols - patchTextureSize);
                y = Mathf.Min(y, tileSize.y * tiledBitmapProperty.numTileRows - patchTextureSize);
                width = patchTextureSize;
                height = patchTextureSize;
                // For a patch the update extent equals the patch size; for the full texture it is
                // the whole tile grid, which can exceed bitmapSize when the bitmap is not a
                // multiple of the tile size.
                updateX = patchTextureSize;
                updateY = patchTextureSize;
            }
            else
            {
                texture = fullPatchTexture;
                x = 0;
                y = 0;
                width = bitmapSize.x;
                height = bitmapSize.y;
                updateX = tileSize.x * tiledBitmapProperty.numTileCols;
                updateY = tileSize.y * tiledBitmapProperty.numTileRows;
            }
            
            // Tile range for the updater, recomputed from the final patch position: with x 256, y
            // 0, a 64-pixel patch and 32-pixel tiles, this gives rows 0 to 2 and columns 8 to 10.
            minRow = y / tileSize.y;
            minCol = x / tileSize.x;
            maxRow = (y + updateY) / tileSize.y;
            maxCol = (x + updateX) / tileSize.x;
            // GetRawTextureData gives a NativeArray over the texture's CPU-side pixels. This needs
            // the readable, uncompressed, single-mip texture that CheckTexture2D enforces.
            var nativeArray = texture.GetRawTextureData<S>();
            var jobHandle = patchTextureUpdater.ScheduleUpdateJob(
                nativeArray, 
                new BitmapSize(texture.width, texture.height),
                tiledBitmap, 
                minRow, 
                minCol, 
                maxRow, 
                maxCol,
                dependency);
            // The job must finish writing the raw data before Apply copies it to the GPU.
            jobHandle.Complete();
            // No mipmap update, and the texture stays readable so later updates can write to it
            // again.
            texture.Apply(false, false);

            // Draws the whole staging texture into the render texture at the patch's pixel
            // rectangle.
            textureBlitter.Blit(renderTexture, texture, x, y, width, height);
            return true;
        }
        
        /// <summary>
        /// Scans every tile and records the bounding box of tiles whose revision differs from the
        /// stored one, storing the new revisions as it goes; a second call with no changes
        /// therefore finds nothing. The outputs start as an empty box (min at the tile count, max
        /// at -1) and are meaningful only when it returns true.
        /// </summary>
        private bool GetTileRectToUpdate(
            TiledBitmap<T> tiledBitmap, 
            out int minRow, 
            out int minCol, 
            out int maxRow, 
            out int maxCol)
        {
            var tiledBitmapProperty = tiledBitmap.property;
            var numTileRows = tiledBitmapProperty.numTileRows;
            var numTileCols = tiledBitmapProperty.numTileCols;

            minRow = numTileRows;
            minCol = numTileCols;
            maxRow = -1;
            maxCol = -1;
            bool updated = false;
            for (int row = 0; row < numTileRows; ++row)
            {
                for (int col = 0; col < numTileCols; ++col)
                {
                    var tileCoord = new TileCoord(row, col);
                    var tileRevision = tiledBitmap.GetRevision(tileCoord);
                    _ = tiledBitmap.GetTileReadOnly(tileCoord);
                    if (revisions[row, col] != tileRevision)
                    {
                        minRow = Mathf.Min(minRow, row);
                        minCol = Mathf.Min(minCol, col);
                        maxRow = Mathf.Max(maxRow, row);
                        maxCol = Mathf.Max(maxCol, col);

                        revisions[row, col] = tileRevision;
                        updated = true;
                    }
                }
            }

            return updated;
        }
        
        /// <summary>
        /// Counts how many doubling sizes from 64 fit inside the bitmap in both dimensions. A 1000
        /// by 600 bitmap gets four textures, of 64, 128, 256 and 512 pixels, since 1024 exceeds the
        /// width.
        /// </summary>
        private static Texture2D[] CreatePatchTextures(IPatchTextureCreator patchTextureCreator, BitmapSize bitmapSize)
        {
            var numPatchTextures = 0;
            while (numPatchTextures <= maxNumPatchTextures)
            {
                var patchTextureSize = minPatchTextureSize << numPatchTextures;
                if(patchTextureSize > bitmapSize.x || patchTextureSize > bitmapSize.y) break;
                ++numPatchTextures;
            }

            var patchTextures = new Texture2D[numPatchTextures];
            
            for(int i = 0; i < numPatchTextures; ++i)
            {
                var size = minPatchTextureSize << i;
                try
                {
                    patchTextures[i] = patchTextureCreator.Create(new BitmapSize(size, size));
                    CheckTexture2D(patchTextures[i]);
                }
                catch (Exception)
                {
                    // On failure every texture created so far is destroyed before rethrowing,
                    // because the array never reaches the caller.
                    for (int j = 0; j < numPatchTextures; j++)
                    {
                        if (patchTextures[j] != null) UnityEngine.Object.Destroy(patchTextures[j]);
                    }
                    throw;
                }
            }

            return patchTextures;
        }

        /// <summary>
        /// Returns the smallest patch whose side covers both width and height; a 100 by 40 region
        /// gets index 1 (128 pixels).
        /// </summary>
        private int? SelectPatchTextureIndex(int width, int height)
        {
            for(int i = 0; i < patchTextures.Length; ++i)
            {
                var size = minPatchTextureSize << i;
                if (width <= size && height <= size)
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// Rejects render textures with VR usage, a depth buffer, mipmaps, multisampling or dynamic
        /// scaling, throwing at the first property that fails.
        /// </summary>
        private static void CheckRenderTexture(RenderTexture renderTexture)
        {
            if (renderTexture == null)
            {
                throw new InvalidTexture2DException("renderTexture is null");
            }
            if (renderTexture.vrUsage != VRTextureUsage.None)
            {
                throw new InvalidOperationException($"{nameof(renderTexture)} vrUsage must be " +
                                                    $"{VRTextureUsage.None} ({renderTexture.vrUsage})");
            }
            if (renderTexture.depth != 0)
            {
                throw new InvalidOperationException($"{nameof(renderTexture)} depth must be 0" +
                                                    $" ({renderTexture.depth})");
            }
            if (renderTexture.autoGenerateMips)
            {
                throw new InvalidTexture2DException("renderTexture autoGeneratedMips must be false");
            }
            if (renderTexture.useMipMap)
            {
                throw new InvalidTexture2DException("renderTexture useMipMap must be false");
            }
            if (renderTexture.antiAliasing != 1)
            {
                throw new InvalidTexture2DException("renderTexture antiAliasing must be 1");
            }
            if (renderTexture.useDynamicScale)
            {
                throw new InvalidTexture2DException("renderTexture useDynamicScale must be false");
            }
        }

        /// <summary>
        /// The raw pixel data is accessed as S values, so the texture must be readable, have a
        /// single mip level and use a format outside the compressed set.
        /// </summary>
        private static void CheckTexture2D(Texture2D texture2D)
        {
            if (texture2D == null)
            {
                throw new InvalidTexture2DException("texture2D is null");
            }
            if (!texture2D.isReadable)
            {
                throw new InvalidTexture2DException($"{nameof(texture2D)} {texture2D} is not readable");
            }
            if (texture2D.mipmapCount != 1)
            {
                throw new InvalidTexture2DException($"{nameof(texture2D)} {texture2D} has mipmap");
            }
            if (TextureFormatUtil.IsCompressedTextureFormat(texture2D.format))
            {
                throw new InvalidTexture2DException($"{nameof(texture2D)} {texture2D} is compressed format");
            }
        }

        /// <summary>
        /// Destroys the textures and disposes the blitter only once; later calls return
        /// immediately.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            
            if (renderTexture != null) UnityEngine.Object.Destroy(renderTexture);
            if (fullPatchTexture != null) UnityEngine.Object.Destroy(fullPatchTexture);
            for (int i = 0; i < patchTextures.Length; i++)
            {
                if (patchTextures[i] != null) UnityEngine.Object.Destroy(patchTextures[i]);
            }
            textureBlitter.Dispose();
            disposed = true;
        }

        /// <summary>
        /// Runs on the finalizer thread, so the warning and Dispose, which destroys Unity objects,
        /// are posted to the SynchronizationContext captured at construction.
        /// </summary>
        ~PatchUpdateGPUBitmap()
        {
            if (!disposed)
            {
                synchronizationContext.Post(state =>
                {
                    UnityEngine.Debug.LogException(new InvalidOperationException(
                        $"{nameof(PatchUpdateGPUBitmap<T, S>)} is not disposed"));
                    Dispose();
                }, null);
            }
        }
    }
}
