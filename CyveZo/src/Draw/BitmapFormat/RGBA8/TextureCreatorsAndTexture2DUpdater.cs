/*
 * Supplies the RGBA8 pieces a GPU bitmap needs: creators for an ARGB32 render texture and a
 * non-mipmapped RGBA32 Texture2D, and an updater that copies tiles of a tiled bitmap into a
 * texture-sized pixel buffer with Burst jobs. ScheduleUpdateJob queues one job per requested tile:
 * a copy when the tile exists and a clear when it is null. Each job depends on the previous one,
 * and the method returns the last handle.
 */
using System;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Jobs;
using CyveZo.Common;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.BitmapFormat.RGBA8
{
	public sealed class RenderTextureCreator : GPUBitmap.PatchUpdateGPUBitmap<PixelType, PixelType>.IRenderTextureCreator
	{
		public UnityEngine.RenderTexture Create(BitmapSize bitmapSize)
		{
			// Depth 0 requests no depth buffer, and automatic mip generation is turned off.
			var rt = new UnityEngine.RenderTexture(
				bitmapSize.x,
				bitmapSize.y,
				0,
				UnityEngine.RenderTextureFormat.ARGB32
			) {
				autoGenerateMips = false,
			};

			// Create allocates the GPU resource now rather than on first use.
			rt.Create();
			return rt;
		}
	}
	public sealed class Texture2DCreator : GPUBitmap.Texture2DGPUBitmap<PixelType, PixelType>.ITexture2DCreator
	{
		public UnityEngine.Texture2D Create(BitmapSize bitmapSize)
		{
			// No mipmaps. The final false selects sRGB rather than linear color space.
			var t = new UnityEngine.Texture2D(bitmapSize.x, bitmapSize.y, UnityEngine.TextureFormat.RGBA32, false, false);
			// Uploads without computing mipmaps and keeps the pixel data readable on the CPU.
			t.Apply(false, false);
			return t;
		}
	}
	public sealed class Texture2DUpdater : GPUBitmap.Texture2DGPUBitmap<PixelType, PixelType>.ITexture2DUpdater
	{
		[Unity.Burst.BurstCompile(CompileSynchronously = true)]
		private struct UpdateJob: Unity.Jobs.IJob
		{
			[Unity.Collections.ReadOnly] private readonly BitmapSize bitmapSize;
			[Unity.Collections.ReadOnly] private readonly TileSize tileSize;
			[Unity.Collections.ReadOnly] private readonly Unity.Collections.NativeArray<PixelType> tile;
			[Unity.Collections.ReadOnly] private readonly TileCoord tileCoord;
			[Unity.Collections.WriteOnly] private Unity.Collections.NativeArray<PixelType> destination;

			public UpdateJob(BitmapSize bitmapSize, TileSize tileSize, Unity.Collections.NativeArray<PixelType> tile, TileCoord tileCoord, Unity.Collections.NativeArray<PixelType> destination) {
				this.bitmapSize = bitmapSize;
				this.tileSize = tileSize;
				this.tile = tile;
				this.tileCoord = tileCoord;
				this.destination = destination;
			}

			public void Execute() {
				var tileHeight = tileSize.y;
				var tileWidth = tileSize.x;

				// Tile (row, col) starts at pixel (tileHeight*row, tileWidth*col), and edge tiles
				// are clipped. With a 1000x600 bitmap and 256x256 tiles, tile (2, 3) starts at
				// (512, 768) and copies 88 rows of 232 pixels.
				var offsetVertical = tileHeight * tileCoord.row;
				var offsetHorizontal = tileWidth * tileCoord.col;

				var bitmapWidth = bitmapSize.x;
				
				var mergingHeight = Math.Min(tileHeight, bitmapSize.y - offsetVertical);
				var mergingWidth = Math.Min(tileWidth, bitmapSize.x - offsetHorizontal);

				for (int i = 0; i < mergingHeight; i++) {
					for (int j = 0; j < mergingWidth; j++) {
						var dstRow = offsetVertical + i;
						var dstCol = offsetHorizontal + j;
						// Both buffers are row-major. The tile keeps its full width as stride even
						// when clipped, so in the example above the source index is i*256+j while
						// the destination is (512+i)*1000+768+j.
						destination[dstRow * bitmapWidth + dstCol] = tile[i * tileWidth + j];
					}
				}
			}
		}

		[Unity.Burst.BurstCompile(CompileSynchronously = true)]
		private struct ClearJob: Unity.Jobs.IJob
		{
			[Unity.Collections.ReadOnly] private readonly BitmapSize bitmapSize;
			[Unity.Collections.ReadOnly] private readonly TileSize tileSize;
			[Unity.Collections.ReadOnly] private readonly TileCoord tileCoord;
			[Unity.Collections.WriteOnly] private Unity.Collections.NativeArray<PixelType> destination;

			public ClearJob(BitmapSize bitmapSize, TileSize tileSize, TileCoord tileCoord, Unity.Collections.NativeArray<PixelType> destination) {
				this.bitmapSize = bitmapSize;
				this.tileSize = tileSize;
				this.tileCoord = tileCoord;
				this.destination = destination;
			}

			public void Execute() {
				var tileHeight = tileSize.y;
				var tileWidth = tileSize.x;

				var offsetVertical = tileHeight * tileCoord.row;
				var offsetHorizontal = tileWidth * tileCoord.col;

				var bitmapWidth = bitmapSize.x;

				var mergingHeight = Math.Min(tileHeight, bitmapSize.y - offsetVertical);
				var mergingWidth = Math.Min(tileWidth, bitmapSize.x - offsetHorizontal);

				for (int i = 0; i < mergingHeight; i++) {
					for (int j = 0; j < mergingWidth; j++) {
						var dstRow = offsetVertical + i;
						var dstCol = offsetHorizontal + j;
						// Writes the default PixelType over the same clipped region that UpdateJob
						// would fill.
						destination[dstRow * bitmapWidth + dstCol] = new PixelType();
					}
				}
			}
		}

		public Unity.Jobs.JobHandle ScheduleUpdateJob(Unity.Collections.NativeArray<PixelType> destination,
			TiledBitmap<PixelType> tiledBitmap,
			System.Collections.Generic.IEnumerable<TileCoord> tileCoords,
			Unity.Jobs.JobHandle dependency)
		{
			var bitmapSize = tiledBitmap.property.bitmapSize;
			var tileSize = tiledBitmap.property.tileSize;

			// Chaining each job on the previous handle keeps writes to the shared destination
			// strictly ordered, so no two jobs touch it at once. The caller must complete the
			// returned handle before reading destination.
			Unity.Jobs.JobHandle outputHandle = dependency;
			foreach(var tileCoord in tileCoords) {
				var tile = tiledBitmap.GetTileReadOnly(tileCoord);
				if (tile == null) {
					// とりあえずデフォルト値が0になる雰囲気になっていて、
					// 雑なやり方でうまくやれているのでClearを呼び出す 
					var clearJob = new ClearJob(bitmapSize, tileSize, tileCoord, destination);
					outputHandle = clearJob.Schedule(outputHandle);
				}
				else {
					var updateJob = new UpdateJob(bitmapSize, tileSize, tile.Data, tileCoord, destination);
					outputHandle = updateJob.Schedule(outputHandle);
				}

			}
			return outputHandle;
		}
	}
}
