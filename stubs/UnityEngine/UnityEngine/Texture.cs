// Stand-in for the Unity engine's Texture base class: sampler state and sampling of the texels kept in memory.
using System;

namespace UnityEngine
{
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        /// <summary>
        /// Always true here. In Unity it is false for a texture whose pixels are not kept in CPU
        /// memory.
        /// </summary>
        public virtual bool isReadable => true;
        public TextureWrapMode wrapModeU { get; set; }
        public TextureWrapMode wrapModeV { get; set; }
        public TextureWrapMode wrapModeW { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public int anisoLevel { get; set; } = 1;
        /// <summary>
        /// A fixed format on the base class. Unity reports each texture's actual format.
        /// </summary>
        public virtual UnityEngine.Experimental.Rendering.GraphicsFormat graphicsFormat => UnityEngine.Experimental.Rendering.GraphicsFormat.R8G8B8A8_SRGB;

        /// <summary>The texels, rows from the bottom; a texture that keeps none reads as clear.</summary>
        internal virtual Color[] Texels => new Color[width * height];

        internal Color Sample(Color[] texels, float u, float v, bool point)
        {
            if (point)
                return texels[Wrap((int)Math.Floor(v * height), height, wrapModeV) * width + Wrap((int)Math.Floor(u * width), width, wrapModeU)];
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            Color T(int tx, int ty) => texels[Wrap(ty, height, wrapModeV) * width + Wrap(tx, width, wrapModeU)];
            return Color.LerpUnclamped(Color.LerpUnclamped(T(x0, y0), T(x0 + 1, y0), fx), Color.LerpUnclamped(T(x0, y0 + 1), T(x0 + 1, y0 + 1), fx), fy);
        }

        static int Wrap(int i, int n, TextureWrapMode mode)
        {
            switch (mode)
            {
                case TextureWrapMode.Repeat: return ((i % n) + n) % n;
                case TextureWrapMode.Mirror:
                    var m = ((i % (2 * n)) + 2 * n) % (2 * n);
                    return m < n ? m : 2 * n - 1 - m;
                case TextureWrapMode.MirrorOnce: return Math.Min(i < 0 ? -i - 1 : i, n - 1);
                default: return Math.Max(0, Math.Min(i, n - 1));
            }
        }

        /// <summary>This texture resampled to w x h through uv * scale + offset; an equal size with no scaling copies texel for texel.</summary>
        internal Color[] Resample(int w, int h, Vector2 scale, Vector2 offset)
        {
            var src = Texels;
            if (w == width && h == height && scale == Vector2.one && offset == Vector2.zero) return (Color[])src.Clone();
            var result = new Color[w * h];
            for (var y = 0; y < h; y++)
            for (var x = 0; x < w; x++)
                result[y * w + x] = Sample(src, (x + 0.5f) / w * scale.x + offset.x, (y + 0.5f) / h * scale.y + offset.y, filterMode == FilterMode.Point);
            return result;
        }
    }
}
