/*
 * Wraps four kinds of editable-element payload (blend shape transform, bone transform, bool and
 * color) as mutable objects that convert to and from their protobuf messages of the same name.
 * Each class copies its fields one at a time in ToProtobuf and FromProtobuf. CloneSpecificDeep
 * builds a fresh instance from the current field values, so later setter calls on the clone do not
 * touch the source object. The bone, bool and color elements each hold a single string id. The
 * blend shape element also carries a localized name and a display flag.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Transferables;

namespace CyveZo.Common.TransferableTypes
{
    /// <summary>
    /// The id is kept as FloatId here but travels in the message's Key field. Each of ToProtobuf,
    /// FromProtobuf and the value constructor wraps the name in a new LocalizedString.
    /// </summary>
    public sealed class TransferableGroupEditableBlendShapeTransformElement 
        : IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement>
    {
        public string FloatId { get; private set; }
        public LocalizedString Name { get; private set; }
        
        /// <summary>
        /// ShownInverted is carried unchanged through every conversion and clone.
        /// </summary>
        public bool ShownInverted { get; private set; }

        /// <summary>
        /// FromProtobuf assigns all three properties, so the nulls set just before it never outlive
        /// the constructor.
        /// </summary>
        public TransferableGroupEditableBlendShapeTransformElement(
            int schemaVersion, CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement serialized)
        {
            FloatId = null;
            Name = null;
            FromProtobuf(schemaVersion, serialized);
        }

        /// <summary>
        /// This is the constructor CloneSpecificDeep calls, so a clone's Name is also a newly
        /// wrapped LocalizedString.
        /// </summary>
        public TransferableGroupEditableBlendShapeTransformElement(string floatId, LocalizedString name, bool shownInverted)
        {
            FloatId = floatId;
            Name = new LocalizedString(name);
            ShownInverted = shownInverted;
        }

        public TransferableGroupEditableBlendShapeTransformElement CloneSpecificDeep()
        {
            return new TransferableGroupEditableBlendShapeTransformElement(FloatId, Name, ShownInverted);
        }

        public CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement ToProtobuf()
        {
            return new CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement
            {
                Key = FloatId,
                Name = new LocalizedString(Name),
                ShownInverted = ShownInverted
            };
        }

        /// <summary>
        /// The mapping is the reverse of ToProtobuf: Key becomes FloatId, so a round trip keeps the
        /// same id string.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendShapeTransformElement serialized)
        {
            FloatId = serialized.Key;
            Name = new LocalizedString(serialized.Name);
            ShownInverted = serialized.ShownInverted;
        }
    }

    public sealed class TransferableGroupEditableBoneTransformElement
        : IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement>
    {
        public string Key { get; set; }

        /// <summary>
        /// Key stays null until it is assigned; CloneSpecificDeep uses this constructor together
        /// with an object initializer.
        /// </summary>
        public TransferableGroupEditableBoneTransformElement()
        {
        }

        public TransferableGroupEditableBoneTransformElement(string key)
        {
            Key = key;
        }

        public TransferableGroupEditableBoneTransformElement CloneSpecificDeep()
        {
            return new TransferableGroupEditableBoneTransformElement
            {
                Key = Key,
            };
        }

        public CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement ToProtobuf()
        {
            return new CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement
            {
                Key = Key,
            };
        }

        /// <summary>
        /// Overwrites Key in place, so an existing instance can be refilled from a message.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement serialized)
        {
            Key = serialized.Key;
        }
    }

    public sealed class TransferableGroupEditableBoolElement
        : IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement>
    {
        public string BoolId { get; set; }

        public TransferableGroupEditableBoolElement(string boolId)
        {
            BoolId = boolId;
        }
        
        /// <summary>
        /// Reads BoolId exactly as FromProtobuf does, without calling it.
        /// </summary>
        public TransferableGroupEditableBoolElement(int schemaVersion, 
            CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement serialized)
        {
            BoolId = serialized.BoolId;
        }

        public TransferableGroupEditableBoolElement CloneSpecificDeep()
        {
            return new TransferableGroupEditableBoolElement(BoolId);
        }

        public CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement ToProtobuf()
        {
            return new CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement
            {
                BoolId = BoolId
            };
        }

        /// <summary>
        /// Lets a constructed element be refilled from another message later.
        /// </summary>
        public void FromProtobuf(int schemaVersion, 
            CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement serialized)
        {
            BoolId = serialized.BoolId;
        }
    }

    public sealed class TransferableGroupEditableColorElement
        : IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement>
    {
        public string ColorId { get; set; }

        /// <summary>
        /// As with the bone element, ColorId stays null until it is set; CloneSpecificDeep builds
        /// through this constructor.
        /// </summary>
        public TransferableGroupEditableColorElement()
        {
        }

        public TransferableGroupEditableColorElement(string colorId)
        {
            ColorId = colorId;
        }

        public TransferableGroupEditableColorElement CloneSpecificDeep()
        {
            return new TransferableGroupEditableColorElement
            {
                ColorId = ColorId,
            };
        }

        public CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement ToProtobuf()
        {
            return new CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement
            {
                ColorId = ColorId,
            };
        }

        /// <summary>
        /// Only ColorId is read from the message; the element has no other state.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement serialized)
        {
            ColorId = serialized.ColorId;
        }
    }
}
