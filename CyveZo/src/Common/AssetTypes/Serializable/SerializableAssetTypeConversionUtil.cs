/*
 * Extension methods that convert each texture setting enum between the project's serializable
 * types and the Protobuf-generated ones. Each enum gets a ToVRoid and ToUnity pair. Every
 * conversion matches member by member on named cases, not on numeric values, so the two enums'
 * underlying numbers need not agree. Any value without a case throws InvalidOperationException
 * instead of falling back to a default. A member added to either side needs a case in both methods
 * of its pair, or conversions of that value will throw.
 */
using System;

namespace CyveZo.Common.AssetTypes.Serializable
{
    public static class SerializableAssetTypeConversionUtil
    {
        // Texture
        public static Protobuf.TextureColorSpace ToVRoid(this TextureColorSpace textureColorSpace)
        {
            // Only the two named color spaces map. The names differ only in casing between the two
            // enums.
            switch (textureColorSpace)
            {
                case TextureColorSpace.SRGB:
                    return Protobuf.TextureColorSpace.Srgb;
                case TextureColorSpace.Linear:
                    return Protobuf.TextureColorSpace.Linear;
                default:
                    throw new InvalidOperationException($"Unknown TextureColorSpace: {textureColorSpace}");
            }
        }

        public static TextureColorSpace ToUnity(this Protobuf.TextureColorSpace textureColorSpace)
        {
            // A Protobuf enum field can hold a number with no named member, for example one sent
            // by a newer writer. Such a value reaches the default case and throws.
            switch (textureColorSpace)
            {
                case Protobuf.TextureColorSpace.Srgb:
                    return TextureColorSpace.SRGB;
                case Protobuf.TextureColorSpace.Linear:
                    return TextureColorSpace.Linear;
                default:
                    throw new InvalidOperationException($"Unknown TextureColorSpace: {textureColorSpace}");
            }
        }

        public static Protobuf.TextureEditType ToVRoid(this TextureEditType textureEditType)
        {
            // All three edit types map one to one, so converting there and back returns the
            // starting value.
            switch (textureEditType)
            {
                case TextureEditType.None:
                    return Protobuf.TextureEditType.None;
                case TextureEditType.ColorPaint:
                    return Protobuf.TextureEditType.ColorPaint;
                case TextureEditType.MatcapWarp:
                    return Protobuf.TextureEditType.MatcapWarp;
                default:
                    throw new InvalidOperationException($"Unknown TextureEditType: {textureEditType}");
            }
        }

        public static TextureEditType ToUnity(this Protobuf.TextureEditType textureEditType)
        {
            // This is the inverse of the mapping above. Any unlisted number read from a message
            // throws rather than becoming None.
            switch (textureEditType)
            {
                case Protobuf.TextureEditType.None:
                    return TextureEditType.None;
                case Protobuf.TextureEditType.ColorPaint:
                    return TextureEditType.ColorPaint;
                case Protobuf.TextureEditType.MatcapWarp:
                    return TextureEditType.MatcapWarp;
                default:
                    throw new InvalidOperationException($"Unknown TextureEditType: {textureEditType}");
            }
        }

        public static Protobuf.TextureFilterMode ToVRoid(this TextureFilterMode textureFilterMode)
        {
            // Three filter modes are supported here. The separate Unity FilterMode mapping for
            // these values lives in TextureConversionUtil.
            switch (textureFilterMode)
            {
                case TextureFilterMode.Nearest:
                    return Protobuf.TextureFilterMode.Nearest;
                case TextureFilterMode.Bilinear:
                    return Protobuf.TextureFilterMode.Bilinear;
                case TextureFilterMode.Trilinear:
                    return Protobuf.TextureFilterMode.Trilinear;
                default:
                    throw new InvalidOperationException($"Unknown TextureFilterMode: {textureFilterMode}");
            }
        }

        public static TextureFilterMode ToUnity(this Protobuf.TextureFilterMode textureFilterMode)
        {
            // This maps back into the serializable enum rather than Unity's FilterMode. It must
            // stay in step with the forward case list.
            switch (textureFilterMode)
            {
                case Protobuf.TextureFilterMode.Nearest:
                    return TextureFilterMode.Nearest;
                case Protobuf.TextureFilterMode.Bilinear:
                    return TextureFilterMode.Bilinear;
                case Protobuf.TextureFilterMode.Trilinear:
                    return TextureFilterMode.Trilinear;
                default:
                    throw new InvalidOperationException($"Unknown TextureFilterMode: {textureFilterMode}");
            }
        }

        public static Protobuf.TextureFormat ToVRoid(this TextureFormat textureFormat)
        {
            // Only 8-bit RGB and RGBA are representable. Any other serializable format throws here
            // instead of being widened.
            switch (textureFormat)
            {
                case TextureFormat.RGB8:
                    return Protobuf.TextureFormat.Rgb8;
                case TextureFormat.RGBA8:
                    return Protobuf.TextureFormat.Rgba8;
                default:
                    throw new InvalidOperationException($"Unknown TextureFormat: {textureFormat}");
            }
        }

        public static TextureFormat ToUnity(this Protobuf.TextureFormat textureFormat)
        {
            // This is the reverse of the format mapping above. The two cases make a one-to-one
            // pair, so a round trip preserves the value.
            switch (textureFormat)
            {
                case Protobuf.TextureFormat.Rgb8:
                    return TextureFormat.RGB8;
                case Protobuf.TextureFormat.Rgba8:
                    return TextureFormat.RGBA8;
                default:
                    throw new InvalidOperationException($"Unknown TextureFormat: {textureFormat}");
            }
        }

        public static Protobuf.TextureUsage ToVRoid(this TextureUsage textureUsage)
        {
            // Five usages map by name. Normal matters downstream, where it sends textures through
            // the normal-map conversion in TextureConversionUtil.
            switch (textureUsage)
            {
                case TextureUsage.Color:
                    return Protobuf.TextureUsage.Color;
                case TextureUsage.Normal:
                    return Protobuf.TextureUsage.Normal;
                case TextureUsage.Ramp:
                    return Protobuf.TextureUsage.Ramp;
                case TextureUsage.Matcap:
                    return Protobuf.TextureUsage.Matcap;
                case TextureUsage.Mask:
                    return Protobuf.TextureUsage.Mask;
                default:
                    throw new InvalidOperationException($"Unknown TextureUsage: {textureUsage}");
            }
        }

        public static TextureUsage ToUnity(this Protobuf.TextureUsage textureUsage)
        {
            // This mirrors the forward usage mapping. A usage added to only one enum would break
            // round trips in one direction.
            switch (textureUsage)
            {
                case Protobuf.TextureUsage.Color:
                    return TextureUsage.Color;
                case Protobuf.TextureUsage.Normal:
                    return TextureUsage.Normal;
                case Protobuf.TextureUsage.Ramp:
                    return TextureUsage.Ramp;
                case Protobuf.TextureUsage.Matcap:
                    return TextureUsage.Matcap;
                case Protobuf.TextureUsage.Mask:
                    return TextureUsage.Mask;
                default:
                    throw new InvalidOperationException($"Unknown TextureUsage: {textureUsage}");
            }
        }

        public static Protobuf.TextureWrapMode ToVRoid(this TextureWrapMode textureWrapMode)
        {
            // Wrap mode is converted per axis. Callers convert the U and V settings separately
            // with this same method.
            switch (textureWrapMode)
            {
                case TextureWrapMode.Clamp:
                    return Protobuf.TextureWrapMode.Clamp;
                case TextureWrapMode.Mirror:
                    return Protobuf.TextureWrapMode.Mirror;
                case TextureWrapMode.Repeat:
                    return Protobuf.TextureWrapMode.Repeat;
                default:
                    throw new InvalidOperationException($"Unknown TextureWrapMode: {textureWrapMode}");
            }
        }

        public static TextureWrapMode ToUnity(this Protobuf.TextureWrapMode textureWrapMode)
        {
            // This is the inverse of the wrap mapping. Clamp, Mirror and Repeat each map to
            // themselves.
            switch (textureWrapMode)
            {
                case Protobuf.TextureWrapMode.Clamp:
                    return TextureWrapMode.Clamp;
                case Protobuf.TextureWrapMode.Mirror:
                    return TextureWrapMode.Mirror;
                case Protobuf.TextureWrapMode.Repeat:
                    return TextureWrapMode.Repeat;
                default:
                    throw new InvalidOperationException($"Unknown TextureWrapMode: {textureWrapMode}");
            }
        }
    }
}
