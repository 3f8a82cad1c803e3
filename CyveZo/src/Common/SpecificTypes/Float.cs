/*
 * A named float resource stored in Common, holding an id, an optional localized name and a plain
 * float value. It converts to and from its protobuf message and clones itself with the same id. It
 * can also duplicate into another Common under a new id, where Common.DuplicateFloatDeep finds it.
 * DestroyDeep has an empty body.
 */
using System;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Float : IProtobufConvertibleObject<Protobuf.Specifics.Float>, ICommonObject
    {
        public string Id { get; set; }
        public LocalizedString Name { get; set; }
        public float Value { get; set; }

        public Protobuf.Specifics.Float ToProtobuf()
        {
            return new Protobuf.Specifics.Float
            {
                Id = Id,
                Name = Name,
                Value = Value,
            };
        }

        public void FromProtobuf(int schemaVersion,
            Protobuf.Specifics.Float serialized)
        {
            Id = serialized.Id;
            Name = serialized.Name;
            Value = serialized.Value;
        }

        /// <summary>
        /// Value is a float and is copied as is; only Name needs a new LocalizedString, so the
        /// clone shares no object with this one.
        /// </summary>
        public Float CloneSpecificDeep()
        {
            return new Float
            {
                Id = Id,
                Name = (Name == null ? null : new LocalizedString(Name)),
                Value = Value,
            };
        }

        public string DuplicateDeep(SpecificTypes.Common sourceCommon, SpecificTypes.Common destinationCommon,
            SpecificTypes.Blob sourceBlob, SpecificTypes.Blob destinationBlob)
        {
            // Same as the clone except the Id is a new Guid in format "N" (32 hex digits, no
            // hyphens). Reusing the source Id would throw on a destination that already holds it.
            var duplicated = new Float
            {
                Id = Guid.NewGuid().ToString("N"),
                Name = (Name == null ? null : new LocalizedString(Name)),
                Value = Value,
            };
            // Adding the copy to destinationCommon is what lets Common.DuplicateFloatDeep read it
            // back by the returned id.
            destinationCommon.AddFloat(duplicated);
            return duplicated.Id;
        }

        public void DestroyDeep(SpecificTypes.Common common, SpecificTypes.Blob blob)
        {
        }
    }
}
