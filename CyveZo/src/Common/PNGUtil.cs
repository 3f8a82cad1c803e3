/*
 * Converts between PNG files and raw 8-bit RGBA pixel buffers using the Pngcs reader and writer,
 * and builds Unity Texture2D objects from PNG data. Saving walks the RGBA buffer row by row into a
 * PngWriter over a MemoryStream. Loading reads each row and expands indexed, greyscale, RGB and
 * RGBA layouts to four bytes per pixel. The texture loaders always flip rows while decoding, since
 * PNG rows run top to bottom and Texture2D raw data starts at the bottom row. The async loader
 * decodes on a new thread and posts texture creation back to the caller's synchronization context.
 */
using System;
using System.IO;
using System.Threading;
using Hjg.Pngcs;
using Hjg.Pngcs.Chunks;
using UnityEngine;

namespace CyveZo.Common
{
    public sealed class PNGUtil
    {
        /// <summary>
        /// rgbaBytes must hold at least width*height*4 bytes, laid out row after row with 4 bytes
        /// per pixel.
        /// </summary>
        public static byte[] SavePNGFromRGBABytes(byte[] rgbaBytes, bool invertY, int width, int height)
        {
            MemoryStream stream = null;

            try
            {
                // 8 bits per channel with alpha, so each scanline is width*4 bytes.
                var imageInfo = new ImageInfo(width, height, 8, true); // 4bytes RGBA
                stream = new MemoryStream();
                var writer = new PngWriter(stream, imageInfo);
                writer.CompLevel = 6;
                // The writer must leave the stream open so that ToArray can still read it after
                // End; the finally block disposes it.
                writer.ShouldCloseStream = false;

                var scanline = new byte[width * 4];
                for (int y = 0; y < height; y++)
                {
                    // With invertY, output row y comes from source row height-1-y. For height 4,
                    // row 0 is read from source row 3.
                    var yy = invertY ? height - y - 1 :y;
                    for (int x = 0, cnt = width * 4; x < cnt; x++)
                    {
                        scanline[x] = rgbaBytes[yy * width * 4 + x];
                    }
                    writer.WriteRowByte(scanline, y);
                }

                writer.End();
                return stream.ToArray();
            }
            finally
            {
                stream?.Dispose();
            }
        }
        
        public static byte[] LoadPNGToRGBABytes(byte[] imageBytes, bool invertY, out int width, out int height)
        {
            byte[] rgbaBytes;

            MemoryStream stream = null;
            PngReader reader = null;

            try
            {
                stream = new MemoryStream(imageBytes);
                reader = new PngReader(stream);
                // Unpacked mode stores one sample per byte even at bit depths below 8, which is
                // what lets the loops below index scanline[x] per pixel.
                reader.SetUnpackedMode(true);

                var imageInfo = reader.ImgInfo;
                // The output is always Cols*Rows*4 bytes, whatever the source format.
                rgbaBytes = new byte[imageInfo.Rows * imageInfo.Cols * 4];
                width = imageInfo.Cols;
                height = imageInfo.Rows;

                var chunksList = reader.GetChunksList();
                PngChunkPLTE plte;
                try
                {
                    plte = chunksList.GetById1("PLTE") as PngChunkPLTE; // 例外が投げられることがあるので try/catch
                }
                catch (Exception)
                {
                    // A missing or unreadable palette leaves plte null, so indexed images skip the
                    // palette branch.
                    plte = null;
                }

                var rgb = new int[3];
                // Sized for the larger of packed bytes and unpacked samples per row, so either
                // read mode fits.
                var scanline = new byte[Math.Max(imageInfo.BytesPerRow, imageInfo.SamplesPerRow)];
                for (int y = 0; y < imageInfo.Rows; y++)
                {
                    reader.ReadRowByte(scanline, y);

                    // Same flip as when saving: decoded row y goes to output row Rows-1-y when
                    // invertY is set.
                    var yy = invertY ? imageInfo.Rows - y - 1 : y;

                    if (imageInfo.Indexed && plte != null)
                    {
                        // インデックスカラー
                        for (int x = 0; x < imageInfo.Cols; x++)
                        {
                            var index = scanline[x];
                            // Each index is looked up in the palette, and the alpha byte is
                            // written as 255.
                            plte.GetEntryRgb(index, rgb);
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 0] = (byte)rgb[0];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 1] = (byte)rgb[1];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 2] = (byte)rgb[2];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 3] = (byte)255;
                        }
                    }
                    else if (imageInfo.Channels == 1 && imageInfo.BitDepth < 8 && imageInfo.Greyscale)
                    {
                        // BitDepth < 8 なグレースケール
                        for (int x = 0; x < imageInfo.Cols; x++)
                        {
                            // Scales the sample range 0..2^depth-1 to 0..255. At bit depth 2, a
                            // sample of 2 becomes 2*255/3 = 170, and 3 becomes 255.
                            byte v = (byte)(scanline[x] * 255 / ((1 << imageInfo.BitDepth) - 1));
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 0] = v;
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 1] = v;
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 2] = v;
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 3] = (byte)255;
                        }
                    }
                    else if (imageInfo.Channels == 1 && imageInfo.Greyscale )
                    {
                        // BitDepth == 8 なグレースケール
                        for (int x = 0; x < imageInfo.Cols; x++)
                        {
                            byte v = scanline[x];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 0] = v;
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 1] = v;
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 2] = v;
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 3] = (byte)255;
                        }
                    }
                    else if (imageInfo.Channels == 3)
                    {
                        // RGB
                        for (int x = 0; x < imageInfo.Cols; x++)
                        {
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 0] = scanline[x * 3 + 0];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 1] = scanline[x * 3 + 1];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 2] = scanline[x * 3 + 2];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 3] = (byte)255;
                        }
                    }
                    else if (imageInfo.Channels == 4)
                    {
                        // RGBA
                        for (int x = 0; x < imageInfo.Cols; x++)
                        {
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 0] = scanline[x * 4 + 0];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 1] = scanline[x * 4 + 1];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 2] = scanline[x * 4 + 2];
                            rgbaBytes[(yy * imageInfo.Cols + x) * 4 + 3] = scanline[x * 4 + 3];
                        }
                    }
                    else
                    {
                        // Layouts not matched above, such as two-channel greyscale with alpha, end
                        // here.
                        throw new Exception($"Format not supported: ({imageInfo})");
                    }
                }
            }
            finally
            {
                // End is called on the reader even after an exception, and then the stream is
                // disposed.
                reader?.End();
                stream?.Dispose();
            }
            
            return rgbaBytes;
        }
        
        public static ImageInfo GetImageInfo(byte[] imageBytes)
        {
            MemoryStream stream = null;
            PngReader reader = null;

            try
            {
                stream = new MemoryStream(imageBytes);
                reader = new PngReader(stream);
                // Returns the ImageInfo read when the reader was created; no pixel rows are read
                // here.
                return reader.ImgInfo;
            }
            finally
            {
                reader?.End();
                stream?.Dispose();
            }
        }

        private static bool TextureInverted
        {
            get
            {
                // Always true, so both texture loaders flip rows to match the bottom-first raw
                // layout of Texture2D.
                return true;
            }
        }

        public static Texture2D LoadPNGToRGBATexture2D(byte[] imageBytes, bool mipChain, bool linear, bool makeNoLongerReadable)
        {
            var bytes = LoadPNGToRGBABytes(imageBytes, TextureInverted, out var width, out var height);
            return CreateTextureWithRGBABytes(bytes, width, height, mipChain, linear, makeNoLongerReadable);
        }
        
        public static void LoadPNGToRGBATexture2DAsync(byte[] imageBytes, bool mipChain, bool linear, bool makeNoLongerReadable, Action<Texture2D> onSuccess, Action<Exception> onError)
        {
            // Captured on the calling thread. Texture creation is posted back to it because Unity
            // objects such as Texture2D are created on the main thread.
            var context = SynchronizationContext.Current;
            try
            {
                var thread = new Thread(() =>
                {
                    byte[] bytes;
                    int width;
                    int height;
                    try
                    {
                        bytes = LoadPNGToRGBABytes(imageBytes, TextureInverted, out width, out height);
                    }
                    catch (Exception e)
                    {
                        // onError is invoked on the worker thread here, not on the captured
                        // context.
                        onError(e);
                        return;
                    }

                    try
                    {
                        // If no context was captured, this call throws and onError runs on the
                        // worker thread.
                        context.Post(_ =>
                        {
                            var tex = CreateTextureWithRGBABytes(bytes, width, height, mipChain, linear, makeNoLongerReadable);
                            // Clearing the reference lets the pixel buffer be collected once the
                            // texture holds its own copy.
                            bytes = null;
                            onSuccess(tex);
                        }, null);
                    }
                    catch (Exception e)
                    {
                        bytes = null;
                        onError(e);
                    }
                });
                thread.Start();
            }
            catch (Exception e)
            {
                // Only failures to create or start the thread arrive here, on the calling thread.
                onError(e);
            }
        }
        
        private static Texture2D CreateTextureWithRGBABytes(byte[] rgbaBytes, int width, int height, bool mipChain, bool linear, bool makeNoLongerReadable)
        {
            // RGBA32 matches the 4-byte-per-pixel buffer, so LoadRawTextureData takes it directly.
            // Apply uploads the data, generating mipmaps when mipChain is set, and
            // makeNoLongerReadable drops the CPU copy.
            var texture = new Texture2D(width, height, TextureFormat.RGBA32, mipChain, linear);
            texture.LoadRawTextureData(rgbaBytes);
            texture.Apply(mipChain, makeNoLongerReadable);
            return texture;
        }
    }
}
