/*
 * Turns a Protobuf texture description plus PNG bytes into a Unity Texture2D, and maps format,
 * color-space, filter and wrap enums between Unity and Protobuf. ToUnity first decodes the PNG
 * into a temporary texture. If the format already matches and the texture is not a normal map, it
 * returns that texture with its name and wrap modes set. Otherwise it copies the pixels into a new
 * texture of the requested format, repacking normal maps along the way. The normal-map helpers
 * move X and Y between red/green and alpha/green, and rebuild Z when unpacking.
 */
using System;
using System.Linq;
using UnityEngine;
using CyveZo.Protobuf;
using Color = UnityEngine.Color;

namespace CyveZo.Common.AssetTypes
{
    public static class TextureConversionUtil
    {
        public static Texture2D ToUnity(Texture texture, byte[] imageData)
        {
            // A true value means linear. The same flag goes to the PNG loader and to the Texture2D
            // constructor's linear parameter.
            var colorSpace = texture.ColorSpace == TextureColorSpace.Linear;
            var mipmap = texture.Mipmap;
            var unityTextureFormat = ToUnity(texture.Format);
            // The mipmap flag only reaches this temporary texture. The rebuilt texture below is
            // created without a mip chain.
            var tmpTexture = PNGUtil.LoadPNGToRGBATexture2D(imageData, mipmap, colorSpace, false);

            // Normal maps always take the rebuild path, even when the decoded format already
            // matches, because their channels must be repacked.
            if (unityTextureFormat == tmpTexture.format
                && texture.Usage != TextureUsage.Normal)
            {
                tmpTexture.name = texture.ObjectName;
                tmpTexture.wrapModeU = ToUnity(texture.WrapModeU);
                tmpTexture.wrapModeV = ToUnity(texture.WrapModeV);
                return tmpTexture;
            }

            var textureWidth = tmpTexture.width;
            var textureHeight = tmpTexture.height;
            var sourceColors = tmpTexture.GetPixels32();
            // The pixels are already copied into sourceColors, so the temporary texture is
            // destroyed at once.
            GameObject.DestroyImmediate(tmpTexture);
            var actualTangentSpaceColors = sourceColors;
            if (texture.Usage == TextureUsage.Normal)
            {
                // Each pixel moves X from red into alpha and sets red and blue to 1. Green is
                // kept.
                actualTangentSpaceColors = sourceColors
                    .Select(color => ConvertTangentTo3DCSpace(color))
                    .ToArray();
            }

            var texture2D = new Texture2D(textureWidth, textureHeight, unityTextureFormat, false, colorSpace)
            {
                name = texture.ObjectName
            };
            texture2D.SetPixels32(actualTangentSpaceColors);
            // Apply uploads the pixel data. Without it the GPU copy would not hold the pixels just
            // set.
            texture2D.Apply();
            // Wrap modes are taken from the asset here, as on the early return.
            texture2D.wrapModeU = ToUnity(texture.WrapModeU);
            texture2D.wrapModeV = ToUnity(texture.WrapModeV);
            return texture2D;
        }

        public static TextureFormat ToVRoid(UnityEngine.TextureFormat textureFormat)
        {
            switch (textureFormat)
            {
                // RGBA32 and ARGB32 both become RGBA8, while ToUnity maps RGBA8 back to ARGB32.
                // RGBA32 therefore comes back as ARGB32 after a round trip.
                case UnityEngine.TextureFormat.RGB24:
                    return TextureFormat.RGB8;
                case UnityEngine.TextureFormat.RGBA32:
                case UnityEngine.TextureFormat.ARGB32:
                    return TextureFormat.RGBA8;
                default:
                    throw new NotImplementedException($"TextureFormat {textureFormat} is not supported yet");
            }
        }

        public static UnityEngine.TextureFormat ToUnity(TextureFormat textureFormat)
        {
            switch (textureFormat)
            {
                case TextureFormat.RGB8:
                    return UnityEngine.TextureFormat.RGB24;
                case TextureFormat.RGBA8:
                    return UnityEngine.TextureFormat.ARGB32;
                default:
                    throw new NotImplementedException($"TextureFormat {textureFormat} is not supported yet");
            }
        }

        public static TextureColorSpace ToVRoid(bool isSRGBTexture)
        {
            // True maps to SRGB. This is the inverse of the ColorSpace == Linear test used in
            // ToUnity.
            return isSRGBTexture ? TextureColorSpace.SRGB : TextureColorSpace.Linear;
        }

        public static TextureFilterMode ToVRoid(FilterMode filterMode)
        {
            switch (filterMode)
            {
                case FilterMode.Point:
                    return TextureFilterMode.Nearest;
                case FilterMode.Bilinear:
                    return TextureFilterMode.Bilinear;
                case FilterMode.Trilinear:
                    return TextureFilterMode.Trilinear;
                default:
                    throw new NotImplementedException($"FilterMode {filterMode} is not supported yet");
            }
        }

        public static FilterMode ToUnity(Protobuf.TextureFilterMode filterMode)
        {
            switch (filterMode)
            {
                // Nearest corresponds to Unity's Point.
                case Protobuf.TextureFilterMode.Nearest:
                    return FilterMode.Point;
                case Protobuf.TextureFilterMode.Bilinear:
                    return FilterMode.Bilinear;
                case Protobuf.TextureFilterMode.Trilinear:
                    return FilterMode.Trilinear;
                default:
                    throw new NotImplementedException($"FilterMode {filterMode} is not supported yet");
            }
        }

        public static TextureWrapMode ToVRoid(UnityEngine.TextureWrapMode wrapMode)
        {
            switch (wrapMode)
            {
                case UnityEngine.TextureWrapMode.Clamp:
                    return TextureWrapMode.Clamp;
                case UnityEngine.TextureWrapMode.Mirror:
                    return TextureWrapMode.Mirror;
                case UnityEngine.TextureWrapMode.Repeat:
                    return TextureWrapMode.Repeat;
                default:
                    throw new NotImplementedException($"WrapMode {wrapMode} is not supported yet");
            }
        }

        public static UnityEngine.TextureWrapMode ToUnity(TextureWrapMode wrapMode)
        {
            switch (wrapMode)
            {
                case TextureWrapMode.Clamp:
                    return UnityEngine.TextureWrapMode.Clamp;
                case TextureWrapMode.Mirror:
                    return UnityEngine.TextureWrapMode.Mirror;
                case TextureWrapMode.Repeat:
                    return UnityEngine.TextureWrapMode.Repeat;
                default:
                    throw new NotImplementedException($"WrapMode {wrapMode} is not supported yet");
            }
        }

        public static Texture2D GetTangentSpaceNormalMap(Texture2D texture, bool linear)
        {
            // Each pixel is unpacked from the alpha/green layout back to RGB. The result keeps the
            // source's format and is built without mipmaps.
            var colors = texture.GetPixels()
                .Select(orig => Convert3DCToTangentSpace(orig))
                .ToArray();

            var converted = new Texture2D(texture.width, texture.height, texture.format, false, linear);
            converted.SetPixels(colors);
            converted.Apply();
            return converted;
        }

        public static Texture2D Get3DCSpaceNormalMap(Texture2D texture, bool linear)
        {
            var colors = texture.GetPixels()
                .Select(orig => ConvertTangentTo3DCSpace(orig))
                .ToArray();

            var converted = new Texture2D(texture.width, texture.height, texture.format, false, linear);
            converted.SetPixels(colors);
            converted.Apply();
            return converted;
        }

        public static Color Convert3DCToTangentSpace(Color color)
        {
            // X comes from alpha and Y from green, both expanded to -1..1. Z is rebuilt as sqrt(1
            // − clamp(x²+y²)), and the clamp keeps the root real. Alpha 0.5 with green 0.5 gives
            // x=0, y=0, z=1, so the output is (0.5, 0.5, 1, 1). Z is stored unshifted in blue.
            var x = color.a * 2 - 1;
            var y = color.g * 2 - 1;
            var z = Mathf.Sqrt(1 - Mathf.Clamp01(x * x + y * y));
            return new Color(x * 0.5f + 0.5f, y * 0.5f + 0.5f, z, 1);
        }

        public static Color ConvertTangentTo3DCSpace(Color color)
        {
            // The expand-and-repack of X cancels, so red moves unchanged into alpha. Red 0.25 with
            // green 0.75 gives (1, 0.75, 1, 0.25). Blue is discarded.
            var x = color.r * 2 - 1;
            var y = color.g * 2 - 1;
            return new Color(1, y * 0.5f + 0.5f, 1, x * 0.5f + 0.5f);
        }

        public static Color32 ConvertTangentTo3DCSpace(Color32 color32)
        {
            // The value is widened to a 0..1 Color, converted, then narrowed back to Color32 by
            // Unity's implicit conversion on return.
            return ConvertTangentTo3DCSpace((Color)color32);
        }
    }
}
