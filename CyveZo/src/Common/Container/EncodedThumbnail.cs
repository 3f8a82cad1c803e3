/*
 * Holds thumbnail bytes tagged as PNG or JPEG, and can only be created through the two factory
 * methods. Each format has its own getter, and that getter throws InvalidOperationException unless
 * the tag matches, so callers switch on Type before reading. LoadToTexture2D decodes the bytes
 * into a new Unity texture.
 */
using System;
using UnityEngine;

namespace CyveZo.Common.Container
{
    public sealed class EncodedThumbnail
    {
        /// <summary>
        /// The array passed in is kept without copying, and the getters return that same array.
        /// </summary>
        private readonly byte[] _encodedData;

        public EncodedThumbnailType Type { get; }

        public byte[] PngData
        {
            get
            {
                if (Type != EncodedThumbnailType.Png)
                    throw new InvalidOperationException(string.Format("{0} is not {1}", nameof(EncodedThumbnailType), EncodedThumbnailType.Png));
                return _encodedData;
            }
        }

        public byte[] JpegData
        {
            get
            {
                if (Type != EncodedThumbnailType.Jpeg)
                    throw new InvalidOperationException(string.Format("{0} is not {1}", nameof(EncodedThumbnailType), EncodedThumbnailType.Jpeg));
                return _encodedData;
            }
        }

        private EncodedThumbnail(EncodedThumbnailType type, byte[] encodedData)
        {
            Type = type;
            _encodedData = encodedData;
        }

        public static EncodedThumbnail CreateJpeg(byte[] jpegData)
            => new EncodedThumbnail(EncodedThumbnailType.Jpeg, jpegData);

        public static EncodedThumbnail CreatePng(byte[] pngData)
            => new EncodedThumbnail(EncodedThumbnailType.Png, pngData);

        public Texture2D LoadToTexture2D()
        {
            // Created as a 1×1 RGBA32 texture with no mipmaps; LoadImage resizes it to the image.
            // Passing true marks it non-readable, so its pixels cannot be read back on the CPU.
            var texture = new Texture2D(1, 1, TextureFormat.RGBA32, false, false);
            switch (Type)
            {
                case EncodedThumbnailType.Jpeg:
                    texture.LoadImage(JpegData, true);
                    break;
                case EncodedThumbnailType.Png:
                    texture.LoadImage(PngData, true);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return texture;
        }
    }
}
