/*
 * Stores a blend-shape compat key together with exactly one of two bodies, a value reference or a
 * bone-transform reference, chosen by Type. The two guarded getters return a body only when Type
 * selects it and it is not null; in every other case they throw InvalidOperationException. The
 * Create overloads always pair the Type with its matching body, while the public constructor
 * accepts any combination without checking it. ToProtobuf sets the single protobuf oneof member
 * that matches Type, and FromProtobuf takes Type from the message's BodyCase.
 */
using System;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class BlendShapeReference : IProtobufConvertibleObject<Protobuf.Specifics.BlendShapeReference>
    {
        public string BlendShapeCompatKey { get; private set; }
        public BlendShapeReferenceType Type { get; private set; }

        /// <summary>
        /// For example, an instance made by Create(key, boneTransformReference) has Type
        /// BoneTransform, so reading ValueReference throws even if the backing field were set.
        /// </summary>
        public BlendShapeValueReference ValueReference
        {
            get
            {
                if (this.Type != BlendShapeReferenceType.Value || this.valueReference == null)
                {
                    throw new InvalidOperationException();
                }
                return this.valueReference;
            }
        }

        public BlendShapeBoneTransformReference BoneTransformReference
        {
            get
            {
                if (this.Type != BlendShapeReferenceType.BoneTransform || this.boneTransformReference == null)
                {
                    throw new InvalidOperationException();
                }
                return this.boneTransformReference;
            }
        }

        BlendShapeValueReference valueReference;
        BlendShapeBoneTransformReference boneTransformReference;

        public BlendShapeReference(
            string blendShapeCompatKey,
            BlendShapeReferenceType type,
            BlendShapeValueReference valueReference,
            BlendShapeBoneTransformReference boneTransformReference
        )
        {
            this.BlendShapeCompatKey = blendShapeCompatKey;
            this.Type = type;
            this.valueReference = valueReference;
            this.boneTransformReference = boneTransformReference;
        }

        public BlendShapeReference(
            int schemaVersion,
            Protobuf.Specifics.BlendShapeReference serialized
        )
        {
            this.BlendShapeCompatKey = null;
            this.FromProtobuf(schemaVersion, serialized);
        }

        public static BlendShapeReference Create(
            string blendShapeCompatKey,
            BlendShapeValueReference valueReference
        )
        {
            return new BlendShapeReference(blendShapeCompatKey, BlendShapeReferenceType.Value, valueReference, null);
        }

        public static BlendShapeReference Create(
            string blendShapeCompatKey,
            BlendShapeBoneTransformReference boneTransformReference
        )
        {
            return new BlendShapeReference(blendShapeCompatKey, BlendShapeReferenceType.BoneTransform, null, boneTransformReference);
        }

        public Protobuf.Specifics.BlendShapeReference ToProtobuf()
        {
            var serialized = new Protobuf.Specifics.BlendShapeReference();

            serialized.BlendShapeCompatKey = this.BlendShapeCompatKey;

            // Both branches read the body through its guarded getter, so a Type whose matching
            // body is null throws here instead of writing an empty oneof; an unrecognised Type
            // value also throws.
            switch (this.Type)
            {
            case BlendShapeReferenceType.Value:
                serialized.ValueReference = ValueReference.ToProtobuf();
                break;

            case BlendShapeReferenceType.BoneTransform:
                serialized.BoneTransformReference = BoneTransformReference.ToProtobuf();
                break;

            default:
                throw new InvalidOperationException();
            }

            return serialized;
        }

        public void FromProtobuf(
            int schemaVersion,
            Protobuf.Specifics.BlendShapeReference serialized
        )
        {
            this.BlendShapeCompatKey = serialized.BlendShapeCompatKey;

            // Called on an existing instance, this sets only the field for the new branch and
            // leaves the other field as it was; the Type check in the getters still keeps the
            // stale body from being returned.
            switch (serialized.BodyCase)
            {
            case Protobuf.Specifics.BlendShapeReference.BodyOneofCase.ValueReference:
                this.Type = BlendShapeReferenceType.Value;
                this.valueReference = new BlendShapeValueReference(schemaVersion, serialized.ValueReference);
                break;

            case Protobuf.Specifics.BlendShapeReference.BodyOneofCase.BoneTransformReference:
                this.Type = BlendShapeReferenceType.BoneTransform;
                this.boneTransformReference = new BlendShapeBoneTransformReference(schemaVersion, serialized.BoneTransformReference);
                break;

            // A message with no body throws, but BlendShapeCompatKey has already been overwritten
            // by then.
            case Protobuf.Specifics.BlendShapeReference.BodyOneofCase.None:
            default:
                throw new InvalidOperationException();
            }
        }
    }
}
