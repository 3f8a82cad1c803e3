/*
 * Models one entry inside a template body as a tagged union: a Key, a Type tag, and five private
 * sub-element fields (Color, BlendShapeTransform, Image, Bool, Float), of which only the one
 * matching Type is exposed. It shares the outer element's Type enum, but it carries no
 * TransferableId and has no BoneTransform or Template kind. Clone, ToProtobuf and FromProtobuf
 * switch on the kind and hand off to the matching sub-element type, in the same way as the outer
 * element. The template element stores these entries keyed by Key, and it creates each one by
 * default construction followed by FromProtobuf.
 */
using System;

namespace CyveZo.Common.TransferableTypes
{
    public sealed class TransferableGroupEditableTemplateContentElement :
        IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement>
    {
        /// <summary>
        /// The owning template element uses this value as the dictionary key when it clones or
        /// reads from protobuf. Changing Key on an entry already in that dictionary does not move
        /// its dictionary key until the dictionary is rebuilt.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Assigned only by the Create methods, CloneSpecificDeep and FromProtobuf, and none of
        /// these ever assigns BoneTransform or Template.
        /// </summary>
        public TransferableGroupEditableElementType Type { get; private set; }

        /// <summary>
        /// Backing field for the Color kind; it stays null for the other kinds when the entry is
        /// built by a Create method or cloned.
        /// </summary>
        private TransferableGroupEditableColorElement colorElement;

        public TransferableGroupEditableColorElement ColorElement
        {
            get
            {
                // A kind mismatch throws, e.g. reading ColorElement on a Float entry.
                if (Type != TransferableGroupEditableElementType.Color)
                {
                    throw new InvalidOperationException();
                }
                // The kind matches but no body was stored, e.g. a Create call passed null; this
                // throws the same exception type.
                if (this.colorElement == null)
                {
                    throw new InvalidOperationException();
                }
                return colorElement;
            }
        }

        private TransferableGroupEditableBlendShapeTransformElement blendShapeTransformElement;

        public TransferableGroupEditableBlendShapeTransformElement BlendShapeTransformElement
        {
            get
            {
                // Same two guards as ColorElement, for the BlendShapeTransform kind.
                if (Type != TransferableGroupEditableElementType.BlendShapeTransform)
                {
                    throw new InvalidOperationException();
                }
                if (this.blendShapeTransformElement == null)
                {
                    throw new InvalidOperationException();
                }
                return blendShapeTransformElement;
            }
        }

        private TransferableGroupEditableImageElement imageElement;

        public TransferableGroupEditableImageElement ImageElement
        {
            get
            {
                // Same two guards, for the Image kind.
                if (Type != TransferableGroupEditableElementType.Image)
                {
                    throw new InvalidOperationException();
                }
                if (this.imageElement == null)
                {
                    throw new InvalidOperationException();
                }
                return imageElement;
            }
        }

        private TransferableGroupEditableBoolElement boolElement;

        public TransferableGroupEditableBoolElement BoolElement
        {
            get
            {
                // Same two guards, for the Bool kind.
                if (Type != TransferableGroupEditableElementType.Bool)
                {
                    throw new InvalidOperationException();
                }
                if (this.boolElement == null)
                {
                    throw new InvalidOperationException();
                }
                return boolElement;
            }
        }

        private TransferableGroupEditableFloatElement floatElement;

        public TransferableGroupEditableFloatElement FloatElement
        {
            get
            {
                // Same two guards, for the Float kind.
                if (Type != TransferableGroupEditableElementType.Float)
                {
                    throw new InvalidOperationException();
                }
                if (this.floatElement == null)
                {
                    throw new InvalidOperationException();
                }
                return floatElement;
            }
        }

        /// <summary>
        /// Leaves Key and every body null and Type at its enum default; the template element's
        /// reader creates entries this way and then calls FromProtobuf.
        /// </summary>
        public TransferableGroupEditableTemplateContentElement()
        {
        }

        /// <summary>
        /// Keeps the given body by reference rather than a copy; each Create method below does the
        /// same.
        /// </summary>
        public static TransferableGroupEditableTemplateContentElement CreateColorElement(
            string key, TransferableGroupEditableColorElement colorElement)
        {
            return new TransferableGroupEditableTemplateContentElement
            {
                Key = key,
                Type = TransferableGroupEditableElementType.Color,
                colorElement = colorElement
            };
        }

        public static TransferableGroupEditableTemplateContentElement CreateBlendShapeTransformElement(
            string key,
            TransferableGroupEditableBlendShapeTransformElement blendShapeTransformElement)
        {
            return new TransferableGroupEditableTemplateContentElement
            {
                Key = key,
                Type = TransferableGroupEditableElementType.BlendShapeTransform,
                blendShapeTransformElement = blendShapeTransformElement
            };
        }

        public static TransferableGroupEditableTemplateContentElement CreateImageElement(
            string key, TransferableGroupEditableImageElement imageElement)
        {
            return new TransferableGroupEditableTemplateContentElement
            {
                Key = key,
                Type = TransferableGroupEditableElementType.Image,
                imageElement = imageElement
            };
        }

        public static TransferableGroupEditableTemplateContentElement CreateBoolElement(
            string key, TransferableGroupEditableBoolElement boolElement)
        {
            return new TransferableGroupEditableTemplateContentElement
            {
                Key = key,
                Type = TransferableGroupEditableElementType.Bool,
                boolElement = boolElement
            };
        }

        public static TransferableGroupEditableTemplateContentElement CreateFloatElement(
            string key, TransferableGroupEditableFloatElement floatElement)
        {
            return new TransferableGroupEditableTemplateContentElement
            {
                Key = key,
                Type = TransferableGroupEditableElementType.Float,
                floatElement = floatElement
            };
        }

        /// <summary>
        /// Shares the Key string and deep-clones only the active body through its own
        /// CloneSpecificDeep; the other fields stay null in the copy.
        /// </summary>
        public TransferableGroupEditableTemplateContentElement CloneSpecificDeep()
        {
            var transferableGroupEditableTemplateContentElement = new TransferableGroupEditableTemplateContentElement();
            transferableGroupEditableTemplateContentElement.Key = Key;
            // Copying Type first keeps the clone's getters in agreement with the original's.
            transferableGroupEditableTemplateContentElement.Type = Type;

            switch (Type)
            {
                case TransferableGroupEditableElementType.Color:
                {
                    transferableGroupEditableTemplateContentElement.colorElement = colorElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.BlendShapeTransform:
                {
                    transferableGroupEditableTemplateContentElement.blendShapeTransformElement =
                        blendShapeTransformElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.Image:
                {
                    transferableGroupEditableTemplateContentElement.imageElement = imageElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.Bool:
                {
                    transferableGroupEditableTemplateContentElement.boolElement = boolElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.Float:
                {
                    transferableGroupEditableTemplateContentElement.floatElement = floatElement.CloneSpecificDeep();
                    break;
                }
                // Any other Type value, including BoneTransform and Template, has no field here
                // and throws.
                default:
                {
                    throw new InvalidOperationException();
                }
            }
            return transferableGroupEditableTemplateContentElement;
        }

        /// <summary>
        /// Only the oneof body assignment carries the kind. For example, a Bool entry sets
        /// BoolElement, which makes BodyCase BoolElement, and FromProtobuf maps that back to Type
        /// Bool.
        /// </summary>
        public CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement ToProtobuf()
        {
            var transferableGroupEditableTemplateContentElement = new CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement();
            transferableGroupEditableTemplateContentElement.Key = Key;
            switch (Type)
            {
                case TransferableGroupEditableElementType.Color:
                {
                    transferableGroupEditableTemplateContentElement.ColorElement = colorElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.BlendShapeTransform:
                {
                    transferableGroupEditableTemplateContentElement.BlendShapeTransformElement =
                        blendShapeTransformElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.Image:
                {
                    transferableGroupEditableTemplateContentElement.ImageElement = imageElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.Bool:
                {
                    transferableGroupEditableTemplateContentElement.BoolElement = boolElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.Float:
                {
                    transferableGroupEditableTemplateContentElement.FloatElement = floatElement.ToProtobuf();
                    break;
                }
                // An unlisted Type has no body to write, so serialization throws rather than
                // produce an entry whose body case is empty.
                default:
                {
                    throw new InvalidOperationException();
                }
            }
            return transferableGroupEditableTemplateContentElement;
        }

        /// <summary>
        /// Fills this instance in place; schemaVersion is forwarded unchanged to the body's reader.
        /// </summary>
        public void FromProtobuf(
            int schemaVersion,
            CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement serialized)
        {
            // Key is set before the body switch, so it already holds the message's value if the
            // switch throws.
            Key = serialized.Key;
            // Only five body cases are accepted; None, or a bone-transform or template body, goes
            // to the default branch.
            switch (serialized.BodyCase)
            {
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement.BodyOneofCase.ColorElement:
                {
                    Type = TransferableGroupEditableElementType.Color;
                    // Color uses parameterless construction plus FromProtobuf, while the other
                    // four kinds use the constructor that takes schemaVersion and the message.
                    colorElement = new TransferableGroupEditableColorElement();
                    colorElement.FromProtobuf(schemaVersion, serialized.ColorElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement.BodyOneofCase.
                     BlendShapeTransformElement:
                {
                    Type = TransferableGroupEditableElementType.BlendShapeTransform;
                    blendShapeTransformElement = new TransferableGroupEditableBlendShapeTransformElement(
                        schemaVersion, serialized.BlendShapeTransformElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement.BodyOneofCase.ImageElement:
                {
                    Type = TransferableGroupEditableElementType.Image;
                    imageElement = new TransferableGroupEditableImageElement(schemaVersion, serialized.ImageElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement.BodyOneofCase.BoolElement:
                {
                    Type = TransferableGroupEditableElementType.Bool;
                    boolElement = new TransferableGroupEditableBoolElement(schemaVersion, serialized.BoolElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement.BodyOneofCase.FloatElement:
                {
                    Type = TransferableGroupEditableElementType.Float;
                    floatElement = new TransferableGroupEditableFloatElement(schemaVersion, serialized.FloatElement);
                    break;
                }
                default:
                {
                    // Throws without touching Type or any body field, so they keep their previous
                    // values.
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
