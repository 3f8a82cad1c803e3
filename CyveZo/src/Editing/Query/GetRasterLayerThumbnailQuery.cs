/*
 * Reads one editable raster layer, composes its tiles into a single RGBA buffer and scales it to
 * the requested size with nearest-neighbour sampling. The Result pairs that size with the scaled
 * bytes.
 */
namespace CyveZo.Editing.Query
{
    using UnityEngine;
    using CyveZo.Common.SpecificTypes;
    using CyveZo.Draw.TiledBitmap;

    /// <summary>
    /// 指定された編集ラスターレイヤーのサムネイルを取得するクエリです。
    /// </summary>
    public sealed class GetRasterLayerThumbnailQuery : ISyncQuery<GetRasterLayerThumbnailQuery.Result>
    {
        private readonly EditableImageRasterLayerPath path;
        private readonly BitmapSize size;

        public GetRasterLayerThumbnailQuery(EditableImageRasterLayerPath path, BitmapSize size)
        {
            this.path = path;
            this.size = size;
        }

        public Result Execute(Model model)
        {
            var rasterLayer = model.GetEditableImageRasterLayer(this.path);
            var rasterLayerSize = rasterLayer.TiledBitmapProperty.bitmapSize;
            var bytes = Resize(
                rasterLayer.ComposeTiles(),
                rasterLayerSize.x,
                rasterLayerSize.y,
                this.size.x,
                this.size.y);
            return new Result(this.size, bytes);
        }

        /// <summary>
        /// Expects srcWidth times srcHeight pixels of 4 bytes each, stored row by row; the output
        /// uses the same layout at the destination size.
        /// </summary>
        public static byte[] Resize(byte[] rgbaBytes, int srcWidth, int srcHeight, int dstWidth, int dstHeight)
        {
            var xRatio = (float)dstWidth / srcWidth;
            var yRatio = (float)dstHeight / srcHeight;

            // Source step per destination pixel, the inverse of the ratio. For 8 source and 4
            // destination pixels it is 2, so destination x 1 samples source x 2.
            var srcX = 1.0f / xRatio;
            var srcY = 1.0f / yRatio;
            var result = new byte[dstWidth * dstHeight * 4];

            for (var y = 0; y < dstHeight; y++)
            {
                for (var x = 0; x < dstWidth; x++)
                {
                    var px = srcX * x;
                    var py = srcY * y;
                    // Rounds to the nearest source pixel and clamps it into range. Mathf.Round
                    // sends halves to the even integer, so upscaling 2 to 4 pixels (step 0.5) maps
                    // x 0,1,2,3 to source 0,0,1,1; the last is clamped from 2 down to 1.
                    var x0 = (int)Mathf.Clamp(Mathf.Round(px), 0, srcWidth - 1);
                    var y0 = (int)Mathf.Clamp(Mathf.Round(py), 0, srcHeight - 1);
                    var index = (y0 * srcWidth + x0) * 4;
                    var outputIndex = (y * dstWidth + x) * 4;
                    result[outputIndex] = rgbaBytes[index];
                    result[outputIndex + 1] = rgbaBytes[index + 1];
                    result[outputIndex + 2] = rgbaBytes[index + 2];
                    result[outputIndex + 3] = rgbaBytes[index + 3];
                }
            }

            return result;
        }

        /// <summary>
        /// クエリの結果です。
        /// </summary>
        public sealed class Result
        {
            public readonly BitmapSize size;

            public readonly byte[] rgbaBytes;

            public Result(BitmapSize size, byte[] rgbaBytes)
            {
                this.size = size;
                this.rgbaBytes = rgbaBytes;
            }
        }
    }
}
