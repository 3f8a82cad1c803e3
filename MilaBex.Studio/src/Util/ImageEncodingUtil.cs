/*
 * Converts between encoded image bytes and raw pixels through temporary Unity textures in RGBA32
 * without mipmaps. Each method destroys its texture in a finally block, so no texture outlives the
 * call, even when loading or encoding throws.
 */
using System;
using CyveZo.Draw.TiledBitmap;
using UnityEngine;

namespace MilaBex.Studio.Util
{
    /// <summary>
    /// 画像のエンコードやデコードをまとめたユーティリティ
    /// </summary>
    static class ImageEncodingUtil
    {
        public static void Decode(byte[] fileBytes, out BitmapSize bitmapSize, out Color[] pixels)
        {
            Texture2D texture = null;
            try
            {
                // A 1x1 placeholder; LoadImage replaces its size and contents with those of the
                // decoded image.
                texture = new Texture2D(1, 1, TextureFormat.RGBA32, false, false);
                if (!texture.LoadImage(fileBytes))
                {
                    // Bytes that cannot be decoded throw, and no size or pixels are returned.
                    throw new Exception("Failed to load image");
                }

                bitmapSize = new BitmapSize(texture.width, texture.height);
                pixels = texture.GetPixels();
            }
            finally
            {
                if (texture != null)
                {
                    UnityEngine.Object.Destroy(texture);
                }
            }
        }

        /// <summary>
        /// byte配列を、PNGにエンコードする
        /// RGB 32bit, Alpha 8bit の仕様で固定
        /// 4byte ごとにRGBAの順番
        /// </summary>
        public static byte[] EncodeToPNG(CyveZo.Draw.TiledBitmap.BitmapSize bitmapSize, byte[] rgbaBytes)
        {
            // With four bytes per pixel, 6 pixels need exactly 24 bytes; any other length throws
            // before a texture is created.
            if (bitmapSize.NumPixels * 4 != rgbaBytes.Length)
            {
                throw new ArgumentException($"bitmapSize.NumPixels ({bitmapSize.NumPixels}) * 4 != pixels.Length ({rgbaBytes.Length})");
            }

            Texture2D texture = null;
            try
            {
                texture = new Texture2D(bitmapSize.x, bitmapSize.y, TextureFormat.RGBA32, false, false);
                texture.LoadRawTextureData(rgbaBytes);
                texture.Apply();
                return texture.EncodeToPNG();
            }
            finally
            {
                if (texture != null)
                {
                    UnityEngine.Object.Destroy(texture);
                }
            }
        }

        public static byte[] EncodeToPNG(CyveZo.Draw.TiledBitmap.BitmapSize bitmapSize, UnityEngine.Color[] pixels)
        {
            // Unlike the byte overload, this one requires exactly one Color per pixel.
            if (bitmapSize.NumPixels != pixels.Length)
            {
                throw new ArgumentException($"bitmapSize.NumPixels ({bitmapSize.NumPixels}) != pixels.Length ({pixels.Length})");
            }

            Texture2D texture = null;
            try
            {
                texture = new Texture2D(bitmapSize.x, bitmapSize.y, TextureFormat.RGBA32, false, false);
                // SetPixels takes floating-point colors, which are stored at the texture's 8 bits
                // per channel before the PNG is encoded.
                texture.SetPixels(pixels);
                texture.Apply();
                return texture.EncodeToPNG();
            }
            finally
            {
                if (texture != null)
                {
                    UnityEngine.Object.Destroy(texture);
                }
            }
        }
    }
}
