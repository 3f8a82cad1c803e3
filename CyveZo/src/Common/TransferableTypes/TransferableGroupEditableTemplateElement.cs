/*
 * Holds a template body: a template kind (Mesh, Overlay, AlphaMask, Attachment or Glasses) and an
 * ordered set of content entries keyed by each entry's own Key. ToProtobuf maps the kind by name
 * to the protobuf enum and writes the entries as a list in dictionary order. FromProtobuf maps the
 * kind back and rebuilds the dictionary from that list, so entry order survives a round trip.
 * CloneSpecificDeep rebuilds the dictionary the same way from deep-cloned entries.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyveZo.Common.TransferableTypes
{
    public sealed class TransferableGroupEditableTemplateElement :
        IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement>
    {
        /// <summary>
        /// Both constructors start this at Mesh; FromProtobuf overwrites it.
        /// </summary>
        public TransferableGroupEditableTemplateType Type { get; set; }

        /// <summary>
        /// ToProtobuf serializes only the values, so the dictionary keys are never written; on
        /// reading and cloning they are recreated from each entry's Key.
        /// </summary>
        public OrderedDictionary<string, TransferableGroupEditableTemplateContentElement> Contents { get; set; }

        public TransferableGroupEditableTemplateElement()
        {
            Type = TransferableGroupEditableTemplateType.Mesh;
            Contents = new OrderedDictionary<string, TransferableGroupEditableTemplateContentElement>();
        }

        /// <summary>
        /// Sets the defaults first, and FromProtobuf then replaces both properties. An unknown
        /// template kind in the message makes the constructor throw.
        /// </summary>
        public TransferableGroupEditableTemplateElement(
            int schemaVersion, CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement serialized)
        {
            Type = TransferableGroupEditableTemplateType.Mesh;
            Contents = new OrderedDictionary<string, TransferableGroupEditableTemplateContentElement>();
            FromProtobuf(schemaVersion, serialized);
        }

        /// <summary>
        /// Keys come from element.Key rather than from the existing dictionary keys, so the copy is
        /// re-keyed by each entry's own Key in the original order. For entries "a" (Key "a") and
        /// "b" (Key "b"), the clone holds keys "a" then "b", each pointing at a fresh deep copy.
        /// </summary>
        public TransferableGroupEditableTemplateElement CloneSpecificDeep()
        {
            return new TransferableGroupEditableTemplateElement()
            {
                Type = Type,
                Contents = new OrderedDictionary<string, TransferableGroupEditableTemplateContentElement>(
                    Contents.Values.Select(element => new KeyValuePair<string, TransferableGroupEditableTemplateContentElement>(
                        element.Key, element.CloneSpecificDeep())))
            };
        }
        public CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement ToProtobuf()
        {
            var transferableGroupEditableTemplateElement =
                new CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement();
            // Mapping case by case rather than casting means the two enums need not share numeric
            // values.
            switch (Type)
            {
                case TransferableGroupEditableTemplateType.Mesh:
                {
                    transferableGroupEditableTemplateElement.Type = Protobuf.Transferables.TransferableGroupEditableTemplateType.Mesh;
                    break;
                }
                case TransferableGroupEditableTemplateType.Overlay:
                {
                    transferableGroupEditableTemplateElement.Type = Protobuf.Transferables.TransferableGroupEditableTemplateType.Overlay;
                    break;
                }
                case TransferableGroupEditableTemplateType.AlphaMask:
                {
                    transferableGroupEditableTemplateElement.Type = Protobuf.Transferables.TransferableGroupEditableTemplateType.AlphaMask;
                    break;
                }
                case TransferableGroupEditableTemplateType.Attachment:
                {
                    transferableGroupEditableTemplateElement.Type = Protobuf.Transferables.TransferableGroupEditableTemplateType.Attachment;
                    break;
                }
                case TransferableGroupEditableTemplateType.Glasses:
                {
                    transferableGroupEditableTemplateElement.Type = Protobuf.Transferables.TransferableGroupEditableTemplateType.Glasses;
                    break;
                }
                // Any other value throws, and the message names the enum type and the value.
                default:
                {
                    throw new System.InvalidOperationException(
                        $"Unknown {typeof(TransferableGroupEditableTemplateType)}: {Type}");
                }
            }
            // Entries are written in the dictionary's order, and each one carries its own Key
            // inside its message.
            transferableGroupEditableTemplateElement.Contents.AddRange(Contents.Values.Select(x => x.ToProtobuf()));
            return transferableGroupEditableTemplateElement;
        }

        public void FromProtobuf(
            int schemaVersion,
            CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement serialized)
        {
            // The same name-by-name mapping in reverse. An unrecognized value throws before
            // Contents is reassigned, so Contents keeps its previous entries.
            switch (serialized.Type)
            {
                case Protobuf.Transferables.TransferableGroupEditableTemplateType.Mesh:
                {
                    Type = TransferableGroupEditableTemplateType.Mesh;
                    break;
                }
                case Protobuf.Transferables.TransferableGroupEditableTemplateType.Overlay:
                {
                    Type = TransferableGroupEditableTemplateType.Overlay;
                    break;
                }
                case Protobuf.Transferables.TransferableGroupEditableTemplateType.AlphaMask:
                {
                    Type = TransferableGroupEditableTemplateType.AlphaMask;
                    break;
                }
                case Protobuf.Transferables.TransferableGroupEditableTemplateType.Attachment:
                {
                    Type = TransferableGroupEditableTemplateType.Attachment;
                    break;
                }
                case Protobuf.Transferables.TransferableGroupEditableTemplateType.Glasses:
                {
                    Type = TransferableGroupEditableTemplateType.Glasses;
                    break;
                }
                default:
                {
                    throw new System.InvalidOperationException(
                        $"Unknown {typeof(Protobuf.Transferables.TransferableGroupEditableTemplateType)}: {serialized.Type}");
                }
            }
            // Rebuilds Contents from the list, keying each entry by the Key read from its message,
            // and list order becomes dictionary order. For example, messages [x, y] give the keys
            // x.Key then y.Key.
            Contents = new OrderedDictionary<string, TransferableGroupEditableTemplateContentElement>(
                serialized.Contents.Select(x =>
                {
                    var content = new TransferableGroupEditableTemplateContentElement();
                    content.FromProtobuf(schemaVersion, x);
                    return new KeyValuePair<string, TransferableGroupEditableTemplateContentElement>(content.Key, content);
                }));
        }
    }
}
