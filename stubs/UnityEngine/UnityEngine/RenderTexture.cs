// Stand-in for the Unity engine's RenderTexture: a render target kept in memory as pixels.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGB64 = 10, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16, ARGBInt = 17, RGInt = 18, RInt = 19, BGRA32 = 20, RGB111110Float = 22, RG32 = 23, RGBAUShort = 24, RG16 = 25, BGRA10101010_XR = 26, BGR101010_XR = 27, R16 = 28 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }
    public enum VRTextureUsage { None = 0, OneEye = 1, TwoEyes = 2, DeviceSpecific = 3 }

    public class RenderTexture : Texture
    {
        static readonly List<RenderTexture> pool = new List<RenderTexture>();
        Color[] _pixels;

        public static RenderTexture active { get; set; }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool sRGB { get; private set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; } = true;
        public VRTextureUsage vrUsage { get; set; }
        public bool useDynamicScale { get; set; }

        private RenderTexture() { }

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            base.width = width;
            base.height = height;
            this.depth = depth;
            // Unity resolves Default and DefaultHDR to the platform's own formats, while this stub
            // always picks ARGB32 and ARGBHalf.
            this.format = format == RenderTextureFormat.Default ? RenderTextureFormat.ARGB32 : format == RenderTextureFormat.DefaultHDR ? RenderTextureFormat.ARGBHalf : format;
            // The project renders in linear colour space, where Default means an sRGB target.
            sRGB = readWrite != RenderTextureReadWrite.Linear && (this.format == RenderTextureFormat.ARGB32 || this.format == RenderTextureFormat.BGRA32);
        }

        /// <summary>
        /// Unity reports an error when the size of an already created render texture is set; this
        /// stub resizes silently and drops the pixels.
        /// </summary>
        public override int width { get => base.width; set { base.width = value; _pixels = null; } }
        public override int height { get => base.height; set { base.height = value; _pixels = null; } }

        internal override Color[] Texels
        {
            get
            {
                if (_pixels == null || _pixels.Length != width * height) _pixels = new Color[width * height];
                return _pixels;
            }
        }

        public override UnityEngine.Experimental.Rendering.GraphicsFormat graphicsFormat => UnityEngine.Experimental.Rendering.GraphicsFormatUtility.Of(format, sRGB);

        internal void Write(Color[] pixels) => pixels.CopyTo(Texels, 0);
        public bool Create() { _ = Texels; return true; }
        public void Release() => _pixels = null;

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default,
            RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default, int antiAliasing = 1, RenderTextureMemoryless memorylessMode = RenderTextureMemoryless.None,
            VRTextureUsage vrUsage = VRTextureUsage.None, bool useDynamicScale = false)
        {
            // The memorylessMode and useDynamicScale arguments are ignored here, although Unity
            // sets them on the texture it returns.
            var wanted = new RenderTexture(width, height, depthBuffer, format, readWrite) { antiAliasing = antiAliasing, vrUsage = vrUsage };
            var found = pool.Find(t => t && t.width == width && t.height == height && t.depth == depthBuffer && t.format == wanted.format && t.sRGB == wanted.sRGB && t.antiAliasing == antiAliasing);
            if (found == null) return wanted;
            pool.Remove(found);
            return found;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            // Pooled textures are kept forever here, whereas Unity frees temporaries that go
            // unused for a few frames.
            if (temp != null && !pool.Contains(temp)) pool.Add(temp);
        }
    }

    public enum RenderTextureMemoryless { None = 0, Color = 1, Depth = 2, MSAA = 4 }
}
