/*
 * Holds an image as packed RGBA bytes together with its size, and converts it to and from PNG,
 * optionally turning a decoded PNG to grayscale.
 */
using System;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.TransferableGenerator
{
    public sealed class PlainImage
    {
        public BitmapSize BitmapSize { get; }
        public byte[] RGBABytes { get; }

        public PlainImage(BitmapSize bitmapSize, byte[] rgbaBytes)
        {
            // For example, a 2×3 bitmap needs exactly 24 bytes.
            if (rgbaBytes.Length != bitmapSize.NumPixels * 4)
            {
                throw new ArgumentException("bitmapSize and the length of rgbaBytes mismatch");
            }

            BitmapSize = bitmapSize;
            RGBABytes = rgbaBytes;
        }

        public byte[] EncodeToPNG()
        {
            return PNGUtil.SavePNGFromRGBABytes(RGBABytes, false, BitmapSize.x, BitmapSize.y);
        }

        public static PlainImage CreateFromPNGBytes(byte[] pngBytes, bool grayscale = false)
        {
            var bytes = PNGUtil.LoadPNGToRGBABytes(pngBytes, false, out var width, out var height);

            if (grayscale)
            {
                // The alpha byte at i + 3 is left untouched; only the three color bytes are
                // replaced.
                for (var i = 0; i < bytes.Length; i += 4)
                {
                    var r = bytes[i] / 255f;
                    var g = bytes[i + 1] / 255f;
                    var b = bytes[i + 2] / 255f;
                    // For example, pure red (255, 0, 0) gives 0.299 × 255 = 76.245, which floors
                    // to 76.
                    var l = (byte)Mathf.FloorToInt(Mathf.Clamp01(0.299f * r + 0.587f * g + 0.114f * b) * 255);
                    bytes[i] = l;
                    bytes[i + 1] = l;
                    bytes[i + 2] = l;
                }
            }

            return new PlainImage(new BitmapSize(width, height), bytes);
        }
    }
}
