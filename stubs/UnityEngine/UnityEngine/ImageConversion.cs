// Stand-in for the Unity engine's ImageConversion: real PNG (Hjg.Pngcs) and JPEG (BitMiracle.LibJpeg.NET) encoding and decoding.
using System;
using System.IO;
using BitMiracle.LibJpeg;
using Hjg.Pngcs;

namespace UnityEngine
{
    /// <summary>
    /// Encoding flips rows, because textures store the bottom row first and PNG and JPEG store the
    /// top row first. Encoding scales each channel to the target bit depth. Decoding picks the
    /// codec from the first bytes, builds a Color array bottom row first and hands it to
    /// LoadDecoded, which sets the texture's size and format.
    /// </summary>
    public static class ImageConversion
    {
        static bool HasAlpha(TextureFormat f) =>
            f == TextureFormat.Alpha8 || f == TextureFormat.ARGB4444 || f == TextureFormat.RGBA32 || f == TextureFormat.ARGB32 || f == TextureFormat.BGRA32 ||
            f == TextureFormat.RGBA4444 || f == TextureFormat.RGBAHalf || f == TextureFormat.RGBAFloat || f == TextureFormat.RGBA64;

        static bool Is16Bit(TextureFormat f) => f == TextureFormat.R16 || f == TextureFormat.RG32 || f == TextureFormat.RGB48 || f == TextureFormat.RGBA64;

        /// <summary>PNG of the texture's pixels: 16 bits a channel for 16-bit formats, else 8; alpha where the format has it.</summary>
        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            var pixels = tex.GetPixels();
            bool alpha = HasAlpha(tex.format), wide = Is16Bit(tex.format);
            int channels = alpha ? 4 : 3, max = wide ? 65535 : 255;
            var info = new ImageInfo(tex.width, tex.height, wide ? 16 : 8, alpha);
            using (var ms = new MemoryStream())
            {
                var writer = new PngWriter(ms, info) { ShouldCloseStream = false };
                var row = new int[tex.width * channels];
                for (var y = 0; y < tex.height; y++)
                {
                    // PNG rows run from the top; the texture's rows run from the bottom.
                    var src = (tex.height - 1 - y) * tex.width;
                    for (var x = 0; x < tex.width; x++)
                    {
                        var c = pixels[src + x];
                        for (var k = 0; k < channels; k++) row[x * channels + k] = (int)Math.Round(Mathf.Clamp01(c[k]) * max);
                    }
                    writer.WriteRowInt(row, y);
                }
                writer.End();
                return ms.ToArray();
            }
        }

        /// <summary>Baseline JPEG of the texture's colour (alpha dropped), quality 1-100.</summary>
        public static byte[] EncodeToJPG(this Texture2D tex, int quality)
        {
            var pixels = tex.GetPixels32();
            var rows = new SampleRow[tex.height];
            for (var y = 0; y < tex.height; y++)
            {
                var bytes = new byte[tex.width * 3];
                var src = (tex.height - 1 - y) * tex.width;
                for (var x = 0; x < tex.width; x++)
                {
                    var c = pixels[src + x];
                    bytes[x * 3] = c.r; bytes[x * 3 + 1] = c.g; bytes[x * 3 + 2] = c.b;
                }
                rows[y] = new SampleRow(bytes, tex.width, 8, 3);
            }
            using (var image = new JpegImage(rows, Colorspace.RGB))
            using (var ms = new MemoryStream())
            {
                image.WriteJpeg(ms, new CompressionParameters { Quality = Mathf.Clamp(quality, 1, 100) });
                return ms.ToArray();
            }
        }

        public static byte[] EncodeToJPG(this Texture2D tex) => EncodeToJPG(tex, 75);

        /// <summary>Decodes a PNG or JPEG into the texture, which takes the image's size (PNG: ARGB32, or RGBA64 for 16-bit; JPEG: RGB24).</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length < 4) return false;
            try
            {
                if (data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47) LoadPng(tex, data, markNonReadable);
                else if (data[0] == 0xFF && data[1] == 0xD8) LoadJpeg(tex, data, markNonReadable);
                else return false;
                return true;
            }
            catch (Exception e) when (!(e is UnityException))
            {
                return false;
            }
        }

        public static bool LoadImage(this Texture2D tex, byte[] data) => LoadImage(tex, data, false);

        static void LoadPng(Texture2D tex, byte[] data, bool markNonReadable)
        {
            var reader = new PngReader(new MemoryStream(data));
            try
            {
                reader.SetUnpackedMode(true);
                var info = reader.ImgInfo;
                int w = info.Cols, h = info.Rows;
                var pixels = new Color[w * h];
                float max = (1 << info.BitDepth) - 1;
                var plte = info.Indexed ? reader.GetMetadata().GetPLTE() : null;
                var trns = info.Indexed ? reader.GetMetadata().GetTRNS() : null;
                int[] rgb = null;
                for (var y = 0; y < h; y++)
                {
                    var line = reader.ReadRowInt(y);
                    var s = line.Scanline;
                    var dst = (h - 1 - y) * w;
                    if (info.Indexed)
                    {
                        rgb = ImageLineHelper.Palette2rgb(line, plte, trns, rgb);
                        var ch = trns != null ? 4 : 3;
                        for (var x = 0; x < w; x++)
                            pixels[dst + x] = new Color(rgb[x * ch] / 255f, rgb[x * ch + 1] / 255f, rgb[x * ch + 2] / 255f, ch == 4 ? rgb[x * ch + 3] / 255f : 1f);
                        continue;
                    }
                    var n = info.Channels;
                    for (var x = 0; x < w; x++)
                    {
                        var o = x * n;
                        pixels[dst + x] = info.Greyscale
                            ? new Color(s[o] / max, s[o] / max, s[o] / max, info.Alpha ? s[o + 1] / max : 1f)
                            : new Color(s[o] / max, s[o + 1] / max, s[o + 2] / max, info.Alpha ? s[o + 3] / max : 1f);
                    }
                }
                tex.LoadDecoded(w, h, info.BitDepth == 16 ? TextureFormat.RGBA64 : TextureFormat.ARGB32, pixels, markNonReadable);
            }
            finally
            {
                reader.End();
            }
        }

        static void LoadJpeg(Texture2D tex, byte[] data, bool markNonReadable)
        {
            using (var image = new JpegImage(new MemoryStream(data)))
            {
                int w = image.Width, h = image.Height;
                var pixels = new Color[w * h];
                float max = (1 << image.BitsPerComponent) - 1;
                for (var y = 0; y < h; y++)
                {
                    var row = image.GetRow(y);
                    var dst = (h - 1 - y) * w;
                    for (var x = 0; x < w; x++)
                    {
                        var s = row[x];
                        pixels[dst + x] = s.ComponentCount >= 3
                            ? new Color(s[0] / max, s[1] / max, s[2] / max, 1f)
                            : new Color(s[0] / max, s[0] / max, s[0] / max, 1f);
                    }
                }
                tex.LoadDecoded(w, h, TextureFormat.RGB24, pixels, markNonReadable);
            }
        }
    }
}
