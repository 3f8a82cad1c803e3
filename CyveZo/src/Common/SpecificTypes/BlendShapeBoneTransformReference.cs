/*
 * Holds an ordered array of pairs, each a bone-transform parameter name with a float multiplier,
 * and converts it to and from protobuf. The serialized constructor and FromProtobuf perform the
 * same conversion, and FromProtobuf replaces the whole array instead of merging into it. Element
 * order is kept both ways, so index i in the message is index i here.
 */
using System.Linq;
using System.Collections.Generic;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class BlendShapeBoneTransformReference : IProtobufConvertibleObject<Protobuf.Specifics.BlendShapeBoneTransformReference>
    {
        public Element[] Elements { get; private set; }

        public BlendShapeBoneTransformReference(IEnumerable<Element> elements)
        {
            // ToArray takes a snapshot, so later changes to the source sequence do not reach this
            // object; a null sequence throws ArgumentNullException.
            this.Elements = elements.ToArray();
        }

        public BlendShapeBoneTransformReference(
            int schemaVersion,
            Protobuf.Specifics.BlendShapeBoneTransformReference serialized
        )
        {
            this.Elements = serialized.Elements.Select(serializedElement => new Element(
                serializedElement.BoneTransformParameterName,
                serializedElement.Multiplier
            )).ToArray();
        }

        public Protobuf.Specifics.BlendShapeBoneTransformReference ToProtobuf()
        {
            var serialized = new Protobuf.Specifics.BlendShapeBoneTransformReference();

            // Builds one message element per Element in array order; an empty array gives an empty
            // repeated field.
            serialized.Elements.AddRange(this.Elements.Select(element => new Protobuf.Specifics.BlendShapeBoneTransformReferenceElement()
            {
                BoneTransformParameterName = element.BoneTransformParameterName,
                Multiplier = element.Multiplier,
            }));

            return serialized;
        }

        public void FromProtobuf(
            int schemaVersion,
            Protobuf.Specifics.BlendShapeBoneTransformReference serialized
        )
        {
            this.Elements = serialized.Elements
                .Select(serializedElement => new Element(
                    serializedElement.BoneTransformParameterName,
                    serializedElement.Multiplier
                ))
                .ToArray();
        }

        /// <summary>
        /// An immutable pair: both values are set once in the constructor and have no setters.
        /// </summary>
        public sealed class Element
        {
            public string BoneTransformParameterName { get; }
            public float Multiplier { get; }

            public Element(
                string boneTransformParameterName,
                float multiplier
            )
            {
                this.BoneTransformParameterName = boneTransformParameterName;
                this.Multiplier = multiplier;
            }
        }
    }
}
