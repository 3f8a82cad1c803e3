/*
 * A named curve resource stored in Common, holding an id, an optional localized name and a
 * Types.Curve value. It converts to and from protobuf and clones itself with the same id. It can
 * also duplicate itself into another Common under a fresh id, which Common.DuplicateCurveDeep
 * reads back. DestroyDeep has an empty body.
 */
using System;
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Curve : IProtobufConvertibleObject<Protobuf.Specifics.Curve>, ICommonObject
    {
        public string Id { get; set; }
        public LocalizedString Name { get; set; }
        public Types.Curve Value { get; set; }

        /// <summary>
        /// Keeps the same Id, unlike DuplicateDeep. Value must be set, since CloneDeep is called on
        /// it without a null check.
        /// </summary>
        public Curve CloneSpecificDeep()
        {
            return new Curve
            {
                Id = Id,
                Name = (Name == null ? null : new LocalizedString(Name)),
                Value = Value.CloneDeep(),
            };
        }

        public Protobuf.Specifics.Curve ToProtobuf()
        {
            return new Protobuf.Specifics.Curve
            {
                Id = Id,
                Name = Name,
                Value = Value.ToProtobuf(),
            };
        }

        public void FromProtobuf(int schemaVersion,
            Protobuf.Specifics.Curve serialized)
        {
            Id = serialized.Id;
            Name = serialized.Name;
            // A fresh Types.Curve is filled from the serialized value, so the object holds no
            // reference into the message.
            Value = new Types.Curve();
            Value.FromProtobuf(schemaVersion, serialized.Value);
        }

        public string DuplicateDeep(SpecificTypes.Common sourceCommon, SpecificTypes.Common destinationCommon,
            SpecificTypes.Blob sourceBlob, SpecificTypes.Blob destinationBlob)
        {
            // Guid format "N" gives 32 hex digits without hyphens, so the copy gets an id distinct
            // from the source's. The source Common and both Blobs are not used by a curve.
            var duplicated = new Curve
            {
                Id = Guid.NewGuid().ToString("N"),
                Name = (Name == null ? null : new LocalizedString(Name)),
                Value = Value.CloneDeep(),
            };
            // Registering the copy here is what lets Common.DuplicateCurveDeep find it by the
            // returned id.
            destinationCommon.AddCurve(duplicated);
            return duplicated.Id;
        }

        public void DestroyDeep(SpecificTypes.Common common, SpecificTypes.Blob blob)
        {
        }
    }
}
