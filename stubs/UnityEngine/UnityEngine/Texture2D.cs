// Stand-in for the Unity engine's textures: the pixels live in memory, one linear-value Color per pixel, rows from the bottom as Unity keeps them.
using System;
using System.Runtime.InteropServices;
using Unity.Collections;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        R16 = 9,
        RGBA4444 = 13,
        BGRA32 = 14,
        RHalf = 15,
        RGHalf = 16,
        RGBAHalf = 17,
        RFloat = 18,
        RGFloat = 19,
        RGBAFloat = 20,
        RG16 = 62,
        R8 = 63,
        RG32 = 72,
        RGB48 = 73,
        RGBA64 = 74,
        // Block-compressed formats: no texel is read or written in them here.
        DXT1 = 10, DXT5 = 12, BC6H = 24, BC7 = 25, BC4 = 26, BC5 = 27, DXT1Crunched = 28, DXT5Crunched = 29,
        PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34,
        EAC_R = 41, EAC_R_SIGNED = 42, EAC_RG = 43, EAC_RG_SIGNED = 44, ETC2_RGB = 45, ETC2_RGBA1 = 46, ETC2_RGBA8 = 47,
        ASTC_4x4 = 48, ASTC_5x5 = 49, ASTC_6x6 = 50, ASTC_8x8 = 51, ASTC_10x10 = 52, ASTC_12x12 = 53,
        ASTC_RGB_4x4 = 48, ASTC_RGB_5x5 = 49, ASTC_RGB_6x6 = 50, ASTC_RGB_8x8 = 51, ASTC_RGB_10x10 = 52, ASTC_RGB_12x12 = 53,
        ASTC_RGBA_4x4 = 54, ASTC_RGBA_5x5 = 55, ASTC_RGBA_6x6 = 56, ASTC_RGBA_8x8 = 57, ASTC_RGBA_10x10 = 58, ASTC_RGBA_12x12 = 59,
        ETC_RGB4_3DS = 60, ETC_RGBA8_3DS = 61, ETC_RGB4Crunched = 64, ETC2_RGBA8Crunched = 65,
        ASTC_HDR_4x4 = 66, ASTC_HDR_5x5 = 67, ASTC_HDR_6x6 = 68, ASTC_HDR_8x8 = 69, ASTC_HDR_10x10 = 70, ASTC_HDR_12x12 = 71,
    }

    public class Texture2D : Texture
    {
        private Color[] _pixels;
        private bool _readable = true;

        public TextureFormat format { get; private set; }
        public bool linear { get; }
        public int mipmapCount { get; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
            : this(width, height, textureFormat, mipChain, false) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            base.width = width;
            base.height = height;
            format = textureFormat;
            this.linear = linear;
            mipmapCount = mipChain ? 1 + (int) Math.Floor(Math.Log(Math.Max(width, height), 2)) : 1;
            _pixels = new Color[width * height];
        }

        public override bool isReadable => _readable;

        private Texture2D() : this(1, 1) { }

        private static Texture2D _white;
        /// <summary>A small all-white texture shared by everything that draws untextured.</summary>
        public static Texture2D whiteTexture
        {
            get
            {
                if (_white) return _white;
                _white = new Texture2D(4, 4, TextureFormat.RGBA32, false) { name = "UnityWhite" };
                _white.SetPixels(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat(Color.white, 16)));
                return _white;
            }
        }

        internal override Color[] Texels => _pixels;

        public byte[] EncodeToPNG() => ImageConversion.EncodeToPNG(this);

        /// <summary>Bilinear sample at normalised coordinates, with this texture's wrap mode.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            CheckReadable();
            return Sample(_pixels, u, v, false);
        }
        public override UnityEngine.Experimental.Rendering.GraphicsFormat graphicsFormat => UnityEngine.Experimental.Rendering.GraphicsFormatUtility.Of(format, linear);

        /// <summary>Copies a rectangle of RenderTexture.active; with none active it reads the screen, where nothing is drawn (black).</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            CheckReadable();
            var rt = RenderTexture.active;
            var src = rt != null ? rt.Texels : null;
            int sw = rt != null ? rt.width : Screen.width, sh = rt != null ? rt.height : Screen.height;
            int x0 = (int)source.x, y0 = (int)source.y, w = (int)source.width, h = (int)source.height;
            for (var y = 0; y < h; y++)
            for (var x = 0; x < w; x++)
            {
                int sx = x0 + x, sy = y0 + y, dx = destX + x, dy = destY + y;
                if (sx < 0 || sy < 0 || sx >= sw || sy >= sh || dx >= width || dy >= height || dx < 0 || dy < 0) continue;
                _pixels[dy * width + dx] = Quantize(src != null ? src[sy * sw + sx] : Color.black);
            }
        }

        /// <summary>Takes decoded image pixels: size and format change to the image's, as loading an image does.</summary>
        internal void LoadDecoded(int w, int h, TextureFormat textureFormat, Color[] pixels, bool markNonReadable)
        {
            format = textureFormat;
            Reinitialize(w, h);
            for (var i = 0; i < pixels.Length; i++) _pixels[i] = Quantize(pixels[i]);
            _readable = !markNonReadable;
        }

        private void CheckReadable()
        {
            if (!_readable) throw new UnityException($"Texture '{name}' is not readable");
            if (_rawView == null) return;
            var raw = _rawView;
            _rawView = null;
            SetRawTextureData(raw);
        }

        private byte[] _rawView;

        /// <summary>The texels in this format's bytes, written in place; the next use of the texture (Apply) takes them in.</summary>
        public NativeArray<T> GetRawTextureData<T>() where T : struct
        {
            _rawView = GetRawTextureData();
            return NativeArrayViews.Over<T>(_rawView);
        }

        public Color[] GetPixels() => GetPixels(0);

        /// <summary>
        /// miplevel is ignored here and in GetPixels32, so every level returns the full-size
        /// pixels, unlike Unity, which returns the smaller array of that mip level.
        /// </summary>
        public Color[] GetPixels(int miplevel)
        {
            CheckReadable();
            return (Color[]) _pixels.Clone();
        }

        public Color32[] GetPixels32() => GetPixels32(0);

        public Color32[] GetPixels32(int miplevel)
        {
            CheckReadable();
            var result = new Color32[_pixels.Length];
            for (var i = 0; i < result.Length; i++) result[i] = _pixels[i];
            return result;
        }

        public Color GetPixel(int x, int y)
        {
            CheckReadable();
            // Out-of-range coordinates are always clamped here, whereas Unity clamps or repeats
            // them according to the texture's wrap mode.
            x = Mathf.Clamp(x, 0, width - 1);
            y = Mathf.Clamp(y, 0, height - 1);
            return _pixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            CheckReadable();
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            _pixels[y * width + x] = Quantize(color);
        }

        public void SetPixels(Color[] colors) => SetPixels(colors, 0);

        /// <summary>
        /// miplevel is ignored, as in SetPixels32 and SetPixelData, so every call writes the
        /// full-size top level, unlike Unity, which writes the given mip level.
        /// </summary>
        public void SetPixels(Color[] colors, int miplevel)
        {
            CheckReadable();
            if (colors.Length != _pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            for (var i = 0; i < colors.Length; i++) _pixels[i] = Quantize(colors[i]);
        }

        public void SetPixels32(Color32[] colors) => SetPixels32(colors, 0);

        public void SetPixels32(Color32[] colors, int miplevel)
        {
            CheckReadable();
            if (colors.Length != _pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            // Unlike SetPixels, these colours are stored without Quantize, so channels the format
            // lacks survive to GetPixels; in Unity every write is kept in the texture's format.
            for (var i = 0; i < colors.Length; i++) _pixels[i] = colors[i];
        }

        /// <summary>Reads the raw texel bytes of this texture's format.</summary>
        public void SetPixelData<T>(NativeArray<T> data, int mipLevel, int sourceDataStartIndex = 0) where T : struct
        {
            CheckReadable();
            var bytes = MemoryMarshal.AsBytes(data.AsSpan()).Slice(sourceDataStartIndex * Marshal.SizeOf<T>());
            SetRawTextureData(bytes.ToArray());
        }

        public void SetPixelData<T>(T[] data, int mipLevel, int sourceDataStartIndex = 0) where T : struct
        {
            CheckReadable();
            var bytes = MemoryMarshal.AsBytes(data.AsSpan()).Slice(sourceDataStartIndex * Marshal.SizeOf<T>());
            SetRawTextureData(bytes.ToArray());
        }

        public void LoadRawTextureData(byte[] data) => SetRawTextureData(data);

        private void SetRawTextureData(byte[] bytes)
        {
            var size = TexelSize(format);
            if (bytes.Length < size * _pixels.Length) throw new UnityException("Not enough data provided");
            for (var i = 0; i < _pixels.Length; i++) _pixels[i] = ReadTexel(bytes, i * size);
        }

        public byte[] GetRawTextureData()
        {
            CheckReadable();
            var size = TexelSize(format);
            var bytes = new byte[size * _pixels.Length];
            for (var i = 0; i < _pixels.Length; i++) WriteTexel(bytes, i * size, _pixels[i]);
            return bytes;
        }

        public void Apply() => Apply(true, false);

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
            CheckReadable();
            // Nothing is uploaded and no mip levels are built whatever updateMipmaps says, whereas
            // Unity does both.
            if (makeNoLongerReadable) _readable = false;
        }

        public bool Reinitialize(int width, int height)
        {
            _rawView = null;
            base.width = width;
            base.height = height;
            _pixels = new Color[width * height];
            return true;
        }

        private static int TexelSize(TextureFormat format)
        {
            switch (format)
            {
                case TextureFormat.Alpha8:
                case TextureFormat.R8: return 1;
                // These three packed 16-bit formats get a size, but ReadTexel and WriteTexel have
                // no case for them, so any texel access throws here, while Unity reads and writes
                // them.
                case TextureFormat.ARGB4444:
                case TextureFormat.RGBA4444:
                case TextureFormat.RGB565:
                case TextureFormat.R16:
                case TextureFormat.RHalf:
                case TextureFormat.RG16: return 2;
                case TextureFormat.RGB24: return 3;
                case TextureFormat.RGBA32:
                case TextureFormat.ARGB32:
                case TextureFormat.BGRA32:
                case TextureFormat.RGHalf:
                case TextureFormat.RFloat:
                case TextureFormat.RG32: return 4;
                case TextureFormat.RGB48: return 6;
                case TextureFormat.RGBAHalf:
                case TextureFormat.RGFloat:
                case TextureFormat.RGBA64: return 8;
                case TextureFormat.RGBAFloat: return 16;
                // Block-compressed formats throw on every texel path here, GetRawTextureData
                // included, whereas Unity returns their raw block bytes.
                default: throw new ArgumentException($"Unsupported texture format {format}");
            }
        }

        /// <summary>A pixel keeps only what the format stores: its channels and their precision.</summary>
        private Color Quantize(Color color)
        {
            var bytes = new byte[TexelSize(format)];
            WriteTexel(bytes, 0, color);
            return ReadTexel(bytes, 0);
        }

        private Color ReadTexel(byte[] b, int o)
        {
            float B(int i) => b[o + i] / 255f;
            float U16(int i) => BitConverter.ToUInt16(b, o + i) / 65535f;
            float H(int i) => Mathf.HalfToFloat(BitConverter.ToUInt16(b, o + i));
            float F(int i) => BitConverter.ToSingle(b, o + i);
            switch (format)
            {
                case TextureFormat.Alpha8: return new Color(1f, 1f, 1f, B(0));
                case TextureFormat.R8: return new Color(B(0), 0f, 0f, 1f);
                case TextureFormat.RG16: return new Color(B(0), B(1), 0f, 1f);
                case TextureFormat.R16: return new Color(U16(0), 0f, 0f, 1f);
                case TextureFormat.RGB24: return new Color(B(0), B(1), B(2), 1f);
                case TextureFormat.RGBA32: return new Color(B(0), B(1), B(2), B(3));
                case TextureFormat.ARGB32: return new Color(B(1), B(2), B(3), B(0));
                case TextureFormat.BGRA32: return new Color(B(2), B(1), B(0), B(3));
                case TextureFormat.RHalf: return new Color(H(0), 0f, 0f, 1f);
                case TextureFormat.RGHalf: return new Color(H(0), H(2), 0f, 1f);
                case TextureFormat.RGBAHalf: return new Color(H(0), H(2), H(4), H(6));
                case TextureFormat.RFloat: return new Color(F(0), 0f, 0f, 1f);
                case TextureFormat.RGFloat: return new Color(F(0), F(4), 0f, 1f);
                case TextureFormat.RGBAFloat: return new Color(F(0), F(4), F(8), F(12));
                case TextureFormat.RG32: return new Color(U16(0), U16(2), 0f, 1f);
                case TextureFormat.RGB48: return new Color(U16(0), U16(2), U16(4), 1f);
                case TextureFormat.RGBA64: return new Color(U16(0), U16(2), U16(4), U16(6));
                default: throw new ArgumentException($"Unsupported texture format {format}");
            }
        }

        private void WriteTexel(byte[] b, int o, Color c)
        {
            Color32 c32 = c;
            void U16(int i, float v) => BitConverter.TryWriteBytes(new Span<byte>(b, o + i, 2), (ushort) Math.Round(Mathf.Clamp01(v) * 65535f));
            void H(int i, float v) => BitConverter.TryWriteBytes(new Span<byte>(b, o + i, 2), Mathf.FloatToHalf(v));
            void F(int i, float v) => BitConverter.TryWriteBytes(new Span<byte>(b, o + i, 4), v);
            switch (format)
            {
                case TextureFormat.Alpha8: b[o] = c32.a; break;
                case TextureFormat.R8: b[o] = c32.r; break;
                case TextureFormat.RG16: b[o] = c32.r; b[o + 1] = c32.g; break;
                case TextureFormat.R16: U16(0, c.r); break;
                case TextureFormat.RGB24: b[o] = c32.r; b[o + 1] = c32.g; b[o + 2] = c32.b; break;
                case TextureFormat.RGBA32: b[o] = c32.r; b[o + 1] = c32.g; b[o + 2] = c32.b; b[o + 3] = c32.a; break;
                case TextureFormat.ARGB32: b[o] = c32.a; b[o + 1] = c32.r; b[o + 2] = c32.g; b[o + 3] = c32.b; break;
                case TextureFormat.BGRA32: b[o] = c32.b; b[o + 1] = c32.g; b[o + 2] = c32.r; b[o + 3] = c32.a; break;
                case TextureFormat.RHalf: H(0, c.r); break;
                case TextureFormat.RGHalf: H(0, c.r); H(2, c.g); break;
                case TextureFormat.RGBAHalf: H(0, c.r); H(2, c.g); H(4, c.b); H(6, c.a); break;
                case TextureFormat.RFloat: F(0, c.r); break;
                case TextureFormat.RGFloat: F(0, c.r); F(4, c.g); break;
                case TextureFormat.RGBAFloat: F(0, c.r); F(4, c.g); F(8, c.b); F(12, c.a); break;
                case TextureFormat.RG32: U16(0, c.r); U16(2, c.g); break;
                case TextureFormat.RGB48: U16(0, c.r); U16(2, c.g); U16(4, c.b); break;
                case TextureFormat.RGBA64: U16(0, c.r); U16(2, c.g); U16(4, c.b); U16(6, c.a); break;
                default: throw new ArgumentException($"Unsupported texture format {format}");
            }
        }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }
}
