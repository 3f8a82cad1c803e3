// Stand-in for the Unity engine's rendering enums and format helpers.
namespace UnityEngine.Rendering
{
    public enum BlendMode { Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5, OneMinusSrcColor = 6, DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10 }
    public enum CullMode { Off = 0, Front = 1, Back = 2 }
    public enum IndexFormat { UInt16 = 0, UInt32 = 1 }
    public enum RenderQueue { Background = 1000, Geometry = 2000, AlphaTest = 2450, GeometryLast = 2500, Transparent = 3000, Overlay = 4000 }
}

namespace UnityEngine.Experimental.Rendering
{
    public enum GraphicsFormat
    {
        None = 0, R8_SRGB = 1, R8G8_SRGB = 2, R8G8B8_SRGB = 3, R8G8B8A8_SRGB = 4, R8_UNorm = 5, R8G8_UNorm = 6, R8G8B8_UNorm = 7, R8G8B8A8_UNorm = 8,
        R16_UNorm = 21, R16G16_UNorm = 22, R16G16B16_UNorm = 23, R16G16B16A16_UNorm = 24, R16_SFloat = 45, R16G16_SFloat = 46, R16G16B16A16_SFloat = 48,
        R32_SFloat = 49, R32G32_SFloat = 50, R32G32B32A32_SFloat = 52, B8G8R8A8_SRGB = 57, B8G8R8A8_UNorm = 58, R4G4B4A4_UNormPack16 = 66,
        B5G6R5_UNormPack16 = 68, A2B10G10R10_UNormPack32 = 76, B10G11R11_UFloatPack32 = 74, A8_UNorm = 85, D24_UNorm_S8_UInt = 92,
    }

    public static class GraphicsFormatUtility
    {
        public static bool IsSRGBFormat(GraphicsFormat format) =>
            format == GraphicsFormat.R8_SRGB || format == GraphicsFormat.R8G8_SRGB || format == GraphicsFormat.R8G8B8_SRGB ||
            format == GraphicsFormat.R8G8B8A8_SRGB || format == GraphicsFormat.B8G8R8A8_SRGB;

        public static RenderTextureFormat GetRenderTextureFormat(GraphicsFormat format)
        {
            switch (format)
            {
                case GraphicsFormat.R8_SRGB: case GraphicsFormat.R8_UNorm: return RenderTextureFormat.R8;
                case GraphicsFormat.R8G8_SRGB: case GraphicsFormat.R8G8_UNorm: return RenderTextureFormat.RG16;
                case GraphicsFormat.B8G8R8A8_SRGB: case GraphicsFormat.B8G8R8A8_UNorm: return RenderTextureFormat.BGRA32;
                case GraphicsFormat.R16_UNorm: return RenderTextureFormat.R16;
                case GraphicsFormat.R16G16_UNorm: return RenderTextureFormat.RG32;
                case GraphicsFormat.R16G16B16A16_UNorm: return RenderTextureFormat.ARGB64;
                case GraphicsFormat.R16_SFloat: return RenderTextureFormat.RHalf;
                case GraphicsFormat.R16G16_SFloat: return RenderTextureFormat.RGHalf;
                case GraphicsFormat.R16G16B16A16_SFloat: return RenderTextureFormat.ARGBHalf;
                case GraphicsFormat.R32_SFloat: return RenderTextureFormat.RFloat;
                case GraphicsFormat.R32G32_SFloat: return RenderTextureFormat.RGFloat;
                case GraphicsFormat.R32G32B32A32_SFloat: return RenderTextureFormat.ARGBFloat;
                case GraphicsFormat.R4G4B4A4_UNormPack16: return RenderTextureFormat.ARGB4444;
                case GraphicsFormat.B5G6R5_UNormPack16: return RenderTextureFormat.RGB565;
                case GraphicsFormat.A2B10G10R10_UNormPack32: return RenderTextureFormat.ARGB2101010;
                case GraphicsFormat.B10G11R11_UFloatPack32: return RenderTextureFormat.RGB111110Float;
                case GraphicsFormat.D24_UNorm_S8_UInt: return RenderTextureFormat.Depth;
                default: return RenderTextureFormat.ARGB32;
            }
        }

        internal static GraphicsFormat Of(TextureFormat format, bool linear)
        {
            switch (format)
            {
                case TextureFormat.Alpha8: return GraphicsFormat.A8_UNorm;
                case TextureFormat.R8: return linear ? GraphicsFormat.R8_UNorm : GraphicsFormat.R8_SRGB;
                case TextureFormat.RG16: return linear ? GraphicsFormat.R8G8_UNorm : GraphicsFormat.R8G8_SRGB;
                case TextureFormat.RGB24: return linear ? GraphicsFormat.R8G8B8_UNorm : GraphicsFormat.R8G8B8_SRGB;
                case TextureFormat.BGRA32: return linear ? GraphicsFormat.B8G8R8A8_UNorm : GraphicsFormat.B8G8R8A8_SRGB;
                case TextureFormat.RGB565: return GraphicsFormat.B5G6R5_UNormPack16;
                case TextureFormat.ARGB4444: case TextureFormat.RGBA4444: return GraphicsFormat.R4G4B4A4_UNormPack16;
                case TextureFormat.R16: return GraphicsFormat.R16_UNorm;
                case TextureFormat.RG32: return GraphicsFormat.R16G16_UNorm;
                case TextureFormat.RGB48: return GraphicsFormat.R16G16B16_UNorm;
                case TextureFormat.RGBA64: return GraphicsFormat.R16G16B16A16_UNorm;
                case TextureFormat.RHalf: return GraphicsFormat.R16_SFloat;
                case TextureFormat.RGHalf: return GraphicsFormat.R16G16_SFloat;
                case TextureFormat.RGBAHalf: return GraphicsFormat.R16G16B16A16_SFloat;
                case TextureFormat.RFloat: return GraphicsFormat.R32_SFloat;
                case TextureFormat.RGFloat: return GraphicsFormat.R32G32_SFloat;
                case TextureFormat.RGBAFloat: return GraphicsFormat.R32G32B32A32_SFloat;
                default: return linear ? GraphicsFormat.R8G8B8A8_UNorm : GraphicsFormat.R8G8B8A8_SRGB;
            }
        }

        internal static GraphicsFormat Of(RenderTextureFormat format, bool sRGB)
        {
            switch (format)
            {
                case RenderTextureFormat.ARGBHalf: case RenderTextureFormat.DefaultHDR: return GraphicsFormat.R16G16B16A16_SFloat;
                case RenderTextureFormat.ARGBFloat: return GraphicsFormat.R32G32B32A32_SFloat;
                case RenderTextureFormat.RFloat: return GraphicsFormat.R32_SFloat;
                case RenderTextureFormat.RGFloat: return GraphicsFormat.R32G32_SFloat;
                case RenderTextureFormat.RHalf: return GraphicsFormat.R16_SFloat;
                case RenderTextureFormat.RGHalf: return GraphicsFormat.R16G16_SFloat;
                case RenderTextureFormat.R8: return GraphicsFormat.R8_UNorm;
                case RenderTextureFormat.R16: return GraphicsFormat.R16_UNorm;
                case RenderTextureFormat.ARGB64: return GraphicsFormat.R16G16B16A16_UNorm;
                case RenderTextureFormat.BGRA32: return sRGB ? GraphicsFormat.B8G8R8A8_SRGB : GraphicsFormat.B8G8R8A8_UNorm;
                case RenderTextureFormat.Depth: return GraphicsFormat.D24_UNorm_S8_UInt;
                // RG16, RG32, RGB565, ARGB4444, ARGB2101010 and RGB111110Float fall to this 8-bit
                // RGBA case, so GetRenderTextureFormat does not give them back; Unity maps each to
                // its own graphics format.
                default: return sRGB ? GraphicsFormat.R8G8B8A8_SRGB : GraphicsFormat.R8G8B8A8_UNorm;
            }
        }
    }
}
