/*
 * Models one editable element of a transferable group as a tagged union: Key and TransferableId
 * strings, a Type tag, and seven private sub-element fields, of which only the one matching Type
 * is exposed. Instances come from the static Create methods, from CloneSpecificDeep, or from a
 * default-constructed object filled by FromProtobuf, and Type has a private setter, so only these
 * paths choose the kind. CloneSpecificDeep, ToProtobuf and FromProtobuf each switch on the kind
 * and hand off to the matching sub-element type's own clone or protobuf code. The kind is not
 * serialized as a field of its own; it travels as the protobuf message's oneof body case.
 */
namespace CyveZo.Common.TransferableTypes
{
    /// <summary>
    /// The generated protobuf message has the same simple name, so it is written fully qualified to
    /// keep it apart from this class.
    /// </summary>
    public sealed class TransferableGroupEditableElement :
        IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEditableElement>
    {
        /// <summary>
        /// Copied as-is into clones and protobuf output; this class places no check on it.
        /// </summary>
        public string Key { get; set; }

        public string TransferableId { get; set; }

        /// <summary>
        /// Selects which sub-element field is live. Only the Create methods, CloneSpecificDeep and
        /// FromProtobuf assign it; an instance from the parameterless constructor keeps the enum's
        /// default value until FromProtobuf runs.
        /// </summary>
        public TransferableGroupEditableElementType Type { get; private set; }

        /// <summary>
        /// Backing field for the BoneTransform kind; it stays null for every other kind when the
        /// element is built by a Create method or cloned.
        /// </summary>
        private TransferableGroupEditableBoneTransformElement boneTransformElement;

        public TransferableGroupEditableBoneTransformElement BoneTransformElement
        {
            get
            {
                // First guard: asking for the bone-transform body of another kind throws, e.g.
                // reading BoneTransformElement on a Color element.
                if (Type != TransferableGroupEditableElementType.BoneTransform)
                {
                    throw new System.InvalidOperationException();
                }
                // Second guard: the kind matches but no body was stored, e.g. a Create call given
                // null. It throws the same exception type with no message, so callers cannot tell
                // the two cases apart by exception type.
                if (this.boneTransformElement == null)
                {
                    throw new System.InvalidOperationException();
                }
                return boneTransformElement;
            }
        }

        private TransferableGroupEditableColorElement colorElement;

        public TransferableGroupEditableColorElement ColorElement
        {
            get
            {
                // Same kind-then-null guards as BoneTransformElement, for the Color kind.
                if (Type != TransferableGroupEditableElementType.Color)
                {
                    throw new System.InvalidOperationException();
                }
                if (this.colorElement == null)
                {
                    throw new System.InvalidOperationException();
                }
                return colorElement;
            }
        }

        private TransferableGroupEditableBlendShapeTransformElement blendShapeTransformElement;

        public TransferableGroupEditableBlendShapeTransformElement BlendShapeTransformElement
        {
            get
            {
                // Same two guards, for the BlendShapeTransform kind.
                if (Type != TransferableGroupEditableElementType.BlendShapeTransform)
                {
                    throw new System.InvalidOperationException();
                }
                if (this.blendShapeTransformElement == null)
                {
                    throw new System.InvalidOperationException();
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
                    throw new System.InvalidOperationException();
                }
                if (this.imageElement == null)
                {
                    throw new System.InvalidOperationException();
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
                    throw new System.InvalidOperationException();
                }
                if (this.boolElement == null)
                {
                    throw new System.InvalidOperationException();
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
                    throw new System.InvalidOperationException();
                }
                if (this.floatElement == null)
                {
                    throw new System.InvalidOperationException();
                }
                return floatElement;
            }
        }

        private TransferableGroupEditableTemplateElement templateElement;

        public TransferableGroupEditableTemplateElement TemplateElement
        {
            get
            {
                // Same two guards, for the Template kind.
                if (Type != TransferableGroupEditableElementType.Template)
                {
                    throw new System.InvalidOperationException();
                }
                if (this.templateElement == null)
                {
                    throw new System.InvalidOperationException();
                }
                return templateElement;
            }
        }

        /// <summary>
        /// Leaves Key, TransferableId and every sub-element field null, so every sub-element getter
        /// throws until FromProtobuf fills the instance.
        /// </summary>
        public TransferableGroupEditableElement()
        {
        }

        /// <summary>
        /// Stores the given sub-element by reference without copying it, so later changes the
        /// caller makes to that object show through this element; CloneSpecificDeep gives an
        /// independent copy. Each Create method below behaves the same way.
        /// </summary>
        public static TransferableGroupEditableElement CreateBoneTransformElement(
            string key, string transferableId, TransferableGroupEditableBoneTransformElement boneTransformElement)
        {
            // The object initializer may set the private field and the private Type setter because
            // it runs inside the class.
            return new TransferableGroupEditableElement
            {
                Key = key,
                TransferableId = transferableId,
                Type = TransferableGroupEditableElementType.BoneTransform,
                boneTransformElement = boneTransformElement
            };
        }

        public static TransferableGroupEditableElement CreateColorElement(
            string key, string transferableId, TransferableGroupEditableColorElement colorElement)
        {
            return new TransferableGroupEditableElement
            {
                Key = key,
                TransferableId = transferableId,
                Type = TransferableGroupEditableElementType.Color,
                colorElement = colorElement
            };
        }

        public static TransferableGroupEditableElement CreateBlendShapeTransformElement(
            string key,
            string transferableId,
            TransferableGroupEditableBlendShapeTransformElement blendShapeTransformElement)
        {
            return new TransferableGroupEditableElement
            {
                Key = key,
                TransferableId = transferableId,
                Type = TransferableGroupEditableElementType.BlendShapeTransform,
                blendShapeTransformElement = blendShapeTransformElement
            };
        }

        public static TransferableGroupEditableElement CreateImageElement(
            string key, string transferableId, TransferableGroupEditableImageElement imageElement)
        {
            return new TransferableGroupEditableElement
            {
                Key = key,
                TransferableId = transferableId,
                Type = TransferableGroupEditableElementType.Image,
                imageElement = imageElement
            };
        }

        public static TransferableGroupEditableElement CreateBoolElement(
            string key, string transferableId, TransferableGroupEditableBoolElement boolElement)
        {
            return new TransferableGroupEditableElement
            {
                Key = key,
                TransferableId = transferableId,
                Type = TransferableGroupEditableElementType.Bool,
                boolElement = boolElement
            };
        }

        public static TransferableGroupEditableElement CreateFloatElement(
            string key, string transferableId, TransferableGroupEditableFloatElement floatElement)
        {
            return new TransferableGroupEditableElement
            {
                Key = key,
                TransferableId = transferableId,
                Type = TransferableGroupEditableElementType.Float,
                floatElement = floatElement
            };
        }

        public static TransferableGroupEditableElement CreateTemplateElement(
            string key, string transferableId, TransferableGroupEditableTemplateElement templateElement)
        {
            return new TransferableGroupEditableElement
            {
                Key = key,
                TransferableId = transferableId,
                Type = TransferableGroupEditableElementType.Template,
                templateElement = templateElement
            };
        }

        /// <summary>
        /// Builds an independent copy: the strings are shared because they are immutable, and only
        /// the sub-element matching Type is deep-cloned through its own CloneSpecificDeep, so the
        /// inactive fields stay null in the copy.
        /// </summary>
        public TransferableGroupEditableElement CloneSpecificDeep()
        {
            var transferableGroupEditableElement = new TransferableGroupEditableElement();
            transferableGroupEditableElement.Key = Key;
            transferableGroupEditableElement.TransferableId = TransferableId;
            // Copying Type before the switch makes the copy's getters accept the same kind as the
            // original's.
            transferableGroupEditableElement.Type = Type;
            switch (Type)
            {
                case TransferableGroupEditableElementType.BoneTransform:
                {
                    transferableGroupEditableElement.boneTransformElement = boneTransformElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.Color:
                {
                    transferableGroupEditableElement.colorElement = colorElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.BlendShapeTransform:
                {
                    transferableGroupEditableElement.blendShapeTransformElement =
                        blendShapeTransformElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.Image:
                {
                    transferableGroupEditableElement.imageElement = imageElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.Bool:
                {
                    transferableGroupEditableElement.boolElement = boolElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.Float:
                {
                    transferableGroupEditableElement.floatElement = floatElement.CloneSpecificDeep();
                    break;
                }
                case TransferableGroupEditableElementType.Template:
                {
                    transferableGroupEditableElement.templateElement = templateElement.CloneSpecificDeep();
                    break;
                }
                // A Type value outside the seven listed kinds cannot be cloned and throws.
                default:
                {
                    throw new System.InvalidOperationException();
                }
            }
            return transferableGroupEditableElement;
        }

        /// <summary>
        /// Writes Key and TransferableId, then assigns exactly one oneof body property. In
        /// generated protobuf code, that assignment also sets BodyCase, and BodyCase is how the
        /// kind is carried. For example, a Float element sets FloatElement, and FromProtobuf later
        /// maps BodyCase FloatElement back to Type Float.
        /// </summary>
        public CyveZo.Protobuf.Transferables.TransferableGroupEditableElement ToProtobuf()
        {
            var transferableGroupEditableElement = new CyveZo.Protobuf.Transferables.TransferableGroupEditableElement();
            transferableGroupEditableElement.Key = Key;
            transferableGroupEditableElement.TransferableId = TransferableId;
            switch (Type)
            {
                case TransferableGroupEditableElementType.BoneTransform:
                {
                    transferableGroupEditableElement.BoneTransformElement = boneTransformElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.Color:
                {
                    transferableGroupEditableElement.ColorElement = colorElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.BlendShapeTransform:
                {
                    transferableGroupEditableElement.BlendShapeTransformElement =
                        blendShapeTransformElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.Image:
                {
                    transferableGroupEditableElement.ImageElement = imageElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.Bool:
                {
                    transferableGroupEditableElement.BoolElement = boolElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.Float:
                {
                    transferableGroupEditableElement.FloatElement = floatElement.ToProtobuf();
                    break;
                }
                case TransferableGroupEditableElementType.Template:
                {
                    transferableGroupEditableElement.TemplateElement = templateElement.ToProtobuf();
                    break;
                }
                default:
                {
                    // A Type outside the seven kinds has no body to write, so serialization stops
                    // with an exception rather than produce a message whose body case is empty.
                    throw new System.InvalidOperationException();
                }
            }
            return transferableGroupEditableElement;
        }

        /// <summary>
        /// Fills this instance in place from a message; schemaVersion is passed unchanged to the
        /// reader of whichever sub-element is created.
        /// </summary>
        public void FromProtobuf(
            int schemaVersion,
            CyveZo.Protobuf.Transferables.TransferableGroupEditableElement serialized)
        {
            // These two are assigned before the body is examined, so they already hold the
            // message's values if the switch below throws.
            Key = serialized.Key;
            TransferableId = serialized.TransferableId;
            // BodyCase reports which oneof field the sender set. A message with no body set
            // (None), or with any case not listed here, reaches the default branch.
            switch (serialized.BodyCase)
            {
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableElement.BodyOneofCase.BoneTransformElement:
                {
                    Type = TransferableGroupEditableElementType.BoneTransform;
                    // The BoneTransform and Color bodies are built with a parameterless
                    // constructor followed by FromProtobuf. The other five kinds use a constructor
                    // that takes schemaVersion and the message. Both forms receive the same two
                    // arguments.
                    boneTransformElement = new TransferableGroupEditableBoneTransformElement();
                    boneTransformElement.FromProtobuf(schemaVersion, serialized.BoneTransformElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableElement.BodyOneofCase.ColorElement:
                {
                    Type = TransferableGroupEditableElementType.Color;
                    colorElement = new TransferableGroupEditableColorElement();
                    colorElement.FromProtobuf(schemaVersion, serialized.ColorElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableElement.BodyOneofCase.
                     BlendShapeTransformElement:
                {
                    Type = TransferableGroupEditableElementType.BlendShapeTransform;
                    blendShapeTransformElement = new TransferableGroupEditableBlendShapeTransformElement(
                        schemaVersion, serialized.BlendShapeTransformElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableElement.BodyOneofCase.ImageElement:
                {
                    Type = TransferableGroupEditableElementType.Image;
                    imageElement = new TransferableGroupEditableImageElement(schemaVersion, serialized.ImageElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableElement.BodyOneofCase.BoolElement:
                {
                    Type = TransferableGroupEditableElementType.Bool;
                    boolElement = new TransferableGroupEditableBoolElement(schemaVersion, serialized.BoolElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableElement.BodyOneofCase.FloatElement:
                {
                    Type = TransferableGroupEditableElementType.Float;
                    floatElement = new TransferableGroupEditableFloatElement(schemaVersion, serialized.FloatElement);
                    break;
                }
                case CyveZo.Protobuf.Transferables.TransferableGroupEditableElement.BodyOneofCase.TemplateElement:
                {
                    Type = TransferableGroupEditableElementType.Template;
                    // The template body's constructor reads the template kind and the content
                    // list, and it builds each content entry through that entry's FromProtobuf.
                    templateElement =
                        new TransferableGroupEditableTemplateElement(schemaVersion, serialized.TemplateElement);
                    break;
                }
                default:
                {
                    // An absent or unknown body throws, and neither Type nor any sub-element field
                    // is touched by this call.
                    throw new System.InvalidOperationException();
                }
            }
        }
    }
}
