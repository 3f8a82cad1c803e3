/*
 * Tells whether a Unity TextureFormat belongs to a fixed set of block-compressed formats. The GPU
 * bitmap checks use it to reject textures whose raw pixel data is accessed directly as pixel
 * structs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Draw.GPUBitmap
{
    public static class TextureFormatUtil
    {
        /// <summary>
        /// Covers the ASTC, BC, DXT, EAC, ETC and PVRTC families, including their crunched
        /// variants. Any format not listed here is reported as not compressed.
        /// </summary>
        private static HashSet<TextureFormat> compressedTextureFormats = new HashSet<TextureFormat>()
        {
            TextureFormat.ASTC_10x10,
            TextureFormat.ASTC_12x12,
            TextureFormat.ASTC_4x4,
            TextureFormat.ASTC_5x5,
            TextureFormat.ASTC_6x6,
            TextureFormat.ASTC_8x8,
            TextureFormat.ASTC_HDR_10x10,
            TextureFormat.ASTC_HDR_12x12,
            TextureFormat.ASTC_HDR_4x4,
            TextureFormat.ASTC_HDR_5x5,
            TextureFormat.ASTC_HDR_6x6,
            TextureFormat.ASTC_HDR_8x8,
            TextureFormat.ASTC_RGB_10x10,
            TextureFormat.ASTC_RGB_12x12,
            TextureFormat.ASTC_RGB_4x4,
            TextureFormat.ASTC_RGB_5x5,
            TextureFormat.ASTC_RGB_6x6,
            TextureFormat.ASTC_RGB_8x8,
            TextureFormat.ASTC_RGBA_10x10,
            TextureFormat.ASTC_RGBA_12x12,
            TextureFormat.ASTC_RGBA_4x4,
            TextureFormat.ASTC_RGBA_5x5,
            TextureFormat.ASTC_RGBA_6x6,
            TextureFormat.ASTC_RGBA_8x8,
            TextureFormat.BC4,
            TextureFormat.BC5,
            TextureFormat.BC6H,
            TextureFormat.BC7,
            TextureFormat.DXT1,
            TextureFormat.DXT1Crunched,
            TextureFormat.DXT5,
            TextureFormat.DXT5Crunched,
            TextureFormat.EAC_R,
            TextureFormat.EAC_R_SIGNED,
            TextureFormat.EAC_RG,
            TextureFormat.EAC_RG_SIGNED,
            TextureFormat.ETC2_RGB,
            TextureFormat.ETC2_RGBA1,
            TextureFormat.ETC2_RGBA8,
            TextureFormat.ETC2_RGBA8Crunched,
            TextureFormat.ETC_RGB4,
            TextureFormat.ETC_RGB4_3DS,
            TextureFormat.ETC_RGB4Crunched,
            TextureFormat.ETC_RGBA8_3DS,
            TextureFormat.PVRTC_RGB2,
            TextureFormat.PVRTC_RGB4,
            TextureFormat.PVRTC_RGBA2,
            TextureFormat.PVRTC_RGBA4
        };

        /// <summary>
        /// Exposes the set itself as a sequence; being a HashSet, its order is not defined.
        /// </summary>
        public static IEnumerable<TextureFormat> CompressedTextureFormats { get { return compressedTextureFormats; } }
        
        /// <summary>
        /// A single hash lookup that returns false for any format outside the set.
        /// </summary>
        public static bool IsCompressedTextureFormat(TextureFormat textureFormat)
        {
            return compressedTextureFormats.Contains(textureFormat);
        }
    }
}
