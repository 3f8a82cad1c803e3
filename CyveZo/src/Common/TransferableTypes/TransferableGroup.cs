/*
 * Describes a group of transferables: a header, type and edit type ids, an ordered list of
 * entries, and named editable elements. It converts to and from protobuf in the same way as a
 * single transferable: the id is set on the live header, version 5 is written, and on load the
 * stored version goes to the header, every entry and every element. The Get*Element methods
 * resolve a typed path from the editor to the owning transferable id and the id of a bool, float,
 * color, image, bone transform or blend shape value. A path either names an element directly by
 * key or goes through a template element's contents.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Transferables;

namespace CyveZo.Common.TransferableTypes
{
    public sealed class TransferableGroup : IProtobufConvertibleTransferable<CyveZo.Protobuf.Transferables.TransferableGroup>
    {
        public TransferableHeader Header { get; set; }
        
        public string TypeId { get; set; }
        
        public string EditTypeId { get; set; }
        
        public List<TransferableGroupEntry> Entries { get; set; }
        
        /// <summary>
        /// Keyed by string, in insertion order; the order is the one written to protobuf and
        /// restored on load.
        /// </summary>
        public OrderedDictionary<string, TransferableGroupEditableElement> EditableElements { get; set; }

        /// <summary>
        /// The given dictionary is copied with its own keys, while clone and load key each element
        /// by element.Key, so those two must match for lookups to survive a save or a clone.
        /// </summary>
        public static TransferableGroup CreateEmpty(string resourceName, LocalizedString displayName,
            string type, string editType, IReadOnlyDictionary<string, TransferableGroupEditableElement> editableElements)
        {
            return new TransferableGroup
            {
                Header = TransferableHeader.CreateNew(resourceName, displayName),
                TypeId = type,
                EditTypeId = editType,
                Entries = new List<TransferableGroupEntry>(),
                EditableElements = new OrderedDictionary<string, TransferableGroupEditableElement>(editableElements),
            };
        }

        /// <summary>
        /// Elements are re-keyed by their own Key in Values order, and each entry and element is
        /// cloned, so the copy shares no mutable parts with the original.
        /// </summary>
        public TransferableGroup CloneSpecificDeep()
        {
            return new TransferableGroup
            {
                Header = Header.CloneSpecificDeep(),
                TypeId = TypeId,
                EditTypeId = EditTypeId,
                Entries = Entries.Select(x => x.CloneSpecificDeep()).ToList(),
                EditableElements = new OrderedDictionary<string, TransferableGroupEditableElement>(
                    EditableElements.Values.Select(element =>
                        new KeyValuePair<string, TransferableGroupEditableElement>(
                            element.Key, element.CloneSpecificDeep())))
            };
        }

        /// <summary>
        /// Like the single transferable, this overwrites Header.Id on the live object before
        /// writing.
        /// </summary>
        public CyveZo.Protobuf.Transferables.TransferableGroup ToProtobuf(string id)
        {
            var dst = new CyveZo.Protobuf.Transferables.TransferableGroup();
                
            // set id
            Header.Id = id;
            
            // header
            dst.Header = Header.ToProtobuf();
            
            const int CURRENT_SCHEMA_VERSION = 5;
            dst.Header.SchemaVersion = CURRENT_SCHEMA_VERSION;
            
            dst.TypeId = TypeId;
            dst.EditTypeId = EditTypeId;

            // Entries
            dst.Entries.Add(Entries.Select(x => x.ToProtobuf()));
            
            // EditableElements
            dst.EditableElements.AddRange(EditableElements.Values.Select(x => x.ToProtobuf()));

            return dst;
        }

        public void FromProtobuf(CyveZo.Protobuf.Transferables.TransferableGroup serialized)
        {
            // Header
            Header = new TransferableHeader();
            Header.FromProtobuf(serialized.Header.SchemaVersion, serialized.Header);
            
            // TypeId
            TypeId = serialized.TypeId;
            EditTypeId = serialized.EditTypeId;

            // Entries
            Entries = serialized.Entries
                .Select(x =>
                {
                    var entry = new TransferableGroupEntry();
                    // Each entry is parsed with the group's stored schema version, so entries
                    // follow the version of the message they came from.
                    entry.FromProtobuf(serialized.Header.SchemaVersion, x);
                    return entry;
                })
                .ToList();

            // EditableElements
            EditableElements = new OrderedDictionary<string, TransferableGroupEditableElement>(serialized
                .EditableElements
                .Select(x =>
                {
                    // The key is read only after FromProtobuf, since the element's Key is filled
                    // in from the message.
                    var element = new TransferableGroupEditableElement();
                    element.FromProtobuf(serialized.Header.SchemaVersion, x);
                    return new KeyValuePair<string, TransferableGroupEditableElement>(
                        element.Key, element);
                }));
        }

        /// <summary>
        /// A BoolPath with Key "k" returns EditableElements["k"].TransferableId and its
        /// BoolElement.BoolId. A TemplateBoolPath selects the template element by
        /// templatePath.Value and then the entry in its Contents by editableElementPath.Key. The
        /// transferable id always comes from the outer template element, not from the content
        /// entry.
        /// </summary>
        public void GetBoolElement(IBoolPath key, out string transferableId, out string boolId)
        {
            switch (key)
            {
                case BoolPath p:
                {
                    var editableElement = EditableElements[p.Key];
                    var boolElement = editableElement.BoolElement;
                    transferableId = editableElement.TransferableId;
                    boolId = boolElement.BoolId;
                    break;
                }
                case TemplateBoolPath tp:
                {
                    var editableElement = EditableElements[tp.templatePath.Value];
                    var boolElement =
                        editableElement.TemplateElement.Contents[tp.editableElementPath.Key].BoolElement;
                    transferableId = editableElement.TransferableId;
                    boolId = boolElement.BoolId;
                    break;
                }
                // A null key or any other path type lands here; key?.GetType() keeps the message
                // from dereferencing null.
                default:
                    throw new System.ArgumentException($"Unknown {nameof(IBoneTransformPath)} {key?.GetType()}");
            }
        }

        /// <summary>
        /// Same lookup as GetBoolElement, returning the FloatId of the direct or templated
        /// FloatElement.
        /// </summary>
        public void GetFloatElement(IFloatPath key, out string transferableId, out string floatId)
        {
            switch (key)
            {
                case FloatPath p:
                {
                    var editableElement = EditableElements[p.Key];
                    var floatElement = editableElement.FloatElement;
                    transferableId = editableElement.TransferableId;
                    floatId = floatElement.FloatId;
                    break;
                }
                case TemplateFloatPath tp:
                {
                    var editableElement = EditableElements[tp.templatePath.Value];
                    var floatElement = 
                        editableElement.TemplateElement.Contents[tp.editableElementPath.Key].FloatElement;
                    transferableId = editableElement.TransferableId;
                    floatId = floatElement.FloatId;
                    break;
                }
                default:
                    throw new System.ArgumentException($"Unknown {nameof(IBoneTransformPath)} {key?.GetType()}");
            }
        }

        /// <summary>
        /// The color element's ColorId is returned through the out parameter named imageId.
        /// </summary>
        public void GetColorElement(IColorPath key, out string transferableId, out string imageId)
        {
            switch (key)
            {
                case ColorPath p:
                {
                    var editableElement = EditableElements[p.Key];
                    var colorElement = editableElement.ColorElement;
                    transferableId = editableElement.TransferableId;
                    imageId = colorElement.ColorId;
                    break;
                }
                case TemplateColorPath tp:
                {
                    var editableElement = EditableElements[tp.templatePath.Value];
                    var colorElement = editableElement.TemplateElement.Contents[tp.editableElementPath.Key].ColorElement;
                    transferableId = editableElement.TransferableId;
                    imageId = colorElement.ColorId;
                    break;
                }
                default:
                    throw new System.ArgumentException($"Unknown {nameof(IBoneTransformPath)} {key?.GetType()}");
            }
        }

        /// <summary>
        /// Same two-way lookup, returning ImageElement.ImageId.
        /// </summary>
        public void GetImageElement(IImagePath key, out string transferableId, out string imageId)
        {
            switch (key)
            {
                case ImagePath p:
                {
                    var editableElement = EditableElements[p.Key];
                    var imageElement = editableElement.ImageElement;
                    transferableId = editableElement.TransferableId;
                    imageId = imageElement.ImageId;
                    break;
                }
                case TemplateImagePath tp:
                {
                    var editableElement = EditableElements[tp.templatePath.Value];
                    var imageElement = editableElement.TemplateElement.Contents[tp.editableElementPath.Key].ImageElement;
                    transferableId = editableElement.TransferableId;
                    imageId = imageElement.ImageId;
                    break;
                }
                default:
                    throw new System.ArgumentException($"Unknown {nameof(IBoneTransformPath)} {key?.GetType()}");
            }
        }

        /// <summary>
        /// Only direct paths are handled here, so any templated bone path reaches the default case
        /// and throws.
        /// </summary>
        public void GetBoneElement(IBoneTransformPath key, out string transferableId, out string boneTransformKey)
        {
            switch (key)
            {
                case BoneTransformPath p:
                {
                    var editableElement = EditableElements[p.Key];
                    var boneTransformElement = editableElement.BoneTransformElement;
                    transferableId = editableElement.TransferableId;
                    boneTransformKey = boneTransformElement.Key;
                    break;
                }
                default:
                    throw new System.ArgumentException($"Unknown {nameof(IBoneTransformPath)} {key?.GetType()}");
            }
        }

        /// <summary>
        /// Returns the blend shape element's FloatId, so a blend shape weight is addressed as a
        /// float inside the owning transferable.
        /// </summary>
        public void GetBlendShapeElement(IBlendShapeTransformPath key,
            out string transferableId, out string floatId)
        {
            switch (key)
            {
                case BlendShapeTransformPath p:
                {
                    var editableElement = EditableElements[p.Key];
                    var blendShapeTransformElement = editableElement.BlendShapeTransformElement;
                    transferableId = editableElement.TransferableId;
                    floatId = blendShapeTransformElement.FloatId;
                    break;
                }
                case TemplateBlendShapeTransformPath tp:
                {
                    var editableElement = EditableElements[tp.templatePath.Value];
                    var blendShapeTransformElement = 
                        editableElement.TemplateElement.Contents[tp.editableElementPath.Key].BlendShapeTransformElement;
                    transferableId = editableElement.TransferableId;
                    floatId = blendShapeTransformElement.FloatId;
                    break;
                }
                default:
                    throw new System.ArgumentException($"Unknown {nameof(IBoneTransformPath)} {key?.GetType()}");
            }
        }

        /// <summary>
        /// Revision tracking lives entirely on the header, so these two calls only toggle its flag.
        /// </summary>
        public void MarkUpdatedSinceLastRevision()
        {
            Header.MarkUpdatedSinceLastRevision();
        }
        
        public void ClearUpdatedSinceLastRevision()
        {
            Header.ClearUpdatedSinceLastRevision();
        }
    }
}
