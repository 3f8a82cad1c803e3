/*
 * Converts between packed RGBA bytes and Unity colors, and produces reduced PNG copies of a PNG by
 * nearest-neighbour resizing. ShrinkTexture decodes the PNG once, converts it to colors, and
 * resizes those same colors to a quarter and to a half size, re-encoding each result through
 * PlainImage.
 */
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.TransferableGenerator
{
    public sealed class NearestTextureResizer : ITextureResizer
    {
        public Color[] RGBABytesToColors(byte[] rgbaBytes)
        {
            // Four bytes make one pixel in r, g, b, a order, so 8 bytes give 2 colors.
            var colors = new Color[rgbaBytes.Length / 4];
            for (var i = 0; i < rgbaBytes.Length; i+=4)
            {
                colors[i / 4] = new Color32(rgbaBytes[i], rgbaBytes[i + 1], rgbaBytes[i + 2], rgbaBytes[i + 3]);
            }

            return colors;
        }

        public byte[] ColorsToRGBABytes(Color[] colors)
        {
            var rgbaBytes = new byte[colors.Length * 4];
            for (var i = 0; i < colors.Length; ++i)
            {
                // The Color32 cast converts each channel to the 0–255 byte range before the bytes
                // are written.
                var color = (Color32)colors[i];
                rgbaBytes[i * 4] = color.r;
                rgbaBytes[i * 4 + 1] = color.g;
                rgbaBytes[i * 4 + 2] = color.b;
                rgbaBytes[i * 4 + 3] = color.a;
            }

            return rgbaBytes;
        }

        public void ShrinkTexture(byte[] originalImageData, out byte[] medImageData, out byte[] lowImageData)
        {
            var rgbaBytes = PNGUtil.LoadPNGToRGBABytes(originalImageData, false, out var width, out var height);
            var colors = RGBABytesToColors(rgbaBytes);
            
            // Both sizes are resized from the original colors rather than from each other. For
            // example, 4096×4096 gives low 1024×1024 and med 2048×2048, 1500×1500 gives only med
            // 750×750, and 1000×3000 gives neither, because both dimensions must reach the
            // threshold.
            lowImageData = null;
            if (width >= 2048 && height >= 2048)
            {
                var newWidth = width / 4;
                var newHeight = height / 4;
                var newColors = NearestResizeUtil.Resize(colors, width, height, newWidth,  newHeight);
                var newRgbaBytes = ColorsToRGBABytes(newColors);
                lowImageData = new PlainImage(
                    new BitmapSize(newWidth, newHeight),
                    newRgbaBytes
                ).EncodeToPNG();                
            }

            medImageData = null;
            if (width >= 1024 && height >= 1024)
            {
                var newWidth = width / 2;
                var newHeight = height / 2;
                var newColors = NearestResizeUtil.Resize(colors, width, height, newWidth,  newHeight);
                var newRgbaBytes = ColorsToRGBABytes(newColors);
                medImageData = new PlainImage(
                    new BitmapSize(newWidth, newHeight),
                    newRgbaBytes
                ).EncodeToPNG();
            }
        }

    }
}
