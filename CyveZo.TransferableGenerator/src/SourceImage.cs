/*
 * Wraps exactly one of two image kinds, a plain image or an editable image, behind a Type tag that
 * says which one is set. The two factory methods set the tag and the matching field and leave the
 * other field null; the constructor is private, so these factories are the only way to build an
 * instance. Each accessor checks the tag and throws if the caller asks for the wrong kind, and
 * Size picks its source from the same tag. CreatePlainImageCreator returns a factory that builds a
 * new solid-color plain image each time it is invoked.
 */
using System;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Draw.TiledBitmap;
using Color = UnityEngine.Color;

namespace CyveZo.TransferableGenerator {
    public sealed class SourceImage {
        public SourceImageType Type {
            get;
        }

        private PlainImage? plainImage;

        public PlainImage PlainImage {
            get {
                // Asking for the kind that Type does not name is a caller error, so it throws
                // instead of returning null.
                if (this.Type != SourceImageType.PlainImage) {
                    throw new InvalidOperationException();
                }

                // The factory parameter is non-nullable only by annotation, so a null passed
                // anyway is caught here on read and not at construction.
                if (this.plainImage == null) {
                    throw new InvalidOperationException();
                }

                return this.plainImage;
            }
        }

        private EditableImage? editableImage;

        public EditableImage EditableImage {
            get {
                if (this.Type != SourceImageType.EditableImage) {
                    throw new InvalidOperationException();
                }

                if (this.editableImage == null) {
                    throw new InvalidOperationException();
                }

                return this.editableImage;
            }
        }

        /// <summary>
        /// Each kind stores its size in a different place, so this switches on Type; any tag value
        /// other than the two known kinds throws.
        /// </summary>
        public BitmapSize Size {
            get {
                switch (this.Type) {
                    case SourceImageType.PlainImage:
                        return this.PlainImage.BitmapSize;
                    case SourceImageType.EditableImage:
                        return this.EditableImage.TiledBitmapProperty.bitmapSize;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        private SourceImage(
            SourceImageType type,
            PlainImage? plainImage,
            EditableImage? editableImage
        ) {
            this.Type = type;
            this.plainImage = plainImage;
            this.editableImage = editableImage;
        }

        public static SourceImage CreatePlainImage(PlainImage plainImage) {
            return new SourceImage(SourceImageType.PlainImage, plainImage, null);
        }

        public static SourceImage CreateEditableImage(EditableImage editableImage) {
            return new SourceImage(SourceImageType.EditableImage, null, editableImage);
        }

        /// <summary>
        /// The float color is converted to Color32 once, outside the lambda, so each invocation
        /// only fills bytes. Each invocation allocates its own buffer, so the images it returns
        /// share no pixel data.
        /// </summary>
        public static Func<SourceImage> CreatePlainImageCreator(BitmapSize size, Color color) {
            var color32 = (Color32)color;
            var rByte = color32.r;
            var gByte = color32.g;
            var bByte = color32.b;
            var aByte = color32.a;
            return () => {
                // The buffer is tightly packed RGBA, four bytes per pixel; for a 2x3 size that is
                // 2*3*4 = 24 bytes, and the loop writes the same four channel bytes at offsets 0,
                // 4, ..., 20.
                var imageBytes = new byte[size.x * size.y * 4];
                for (var i = 0; i < imageBytes.Length; i += 4) {
                    imageBytes[i] = rByte;
                    imageBytes[i + 1] = gByte;
                    imageBytes[i + 2] = bByte;
                    imageBytes[i + 3] = aByte;
                }
                return SourceImage.CreatePlainImage(new PlainImage(size, imageBytes));
            };
        }
    }
}
