/*
 * Stores a named four-component vector as a Common object with an id, a localized name and a Unity
 * Vector4 value. It converts to and from protobuf, converting the value with ToVRoid and ToUnity.
 * DuplicateDeep registers a copy with a new id in the destination Common.
 */
using System;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Vector : IProtobufConvertibleObject<Protobuf.Specifics.Vector>,
        ICommonObject
    {
        /// <inheritdoc />
        public string Id { get; set; }

        public LocalizedString Name { get; set; }

        public UnityEngine.Vector4 Value { get; set; }

        /// <summary>
        /// Name is copied through the LocalizedString constructor rather than shared, and Vector4
        /// is a value type, so the clone shares neither with this instance.
        /// </summary>
        public Vector CloneSpecificDeep()
        {
            return new Vector
            {
                Id = this.Id,
                Name = this.Name == null ? null : new LocalizedString(this.Name),
                Value = this.Value,
            };
        }

        public Protobuf.Specifics.Vector ToProtobuf()
        {
            return new Protobuf.Specifics.Vector
            {
                Id = this.Id,
                Name = this.Name,
                Value = this.Value.ToVRoid(),
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.Vector serialized)
        {
            Id = serialized.Id;
            Name = serialized.Name;
            Value = serialized.Value.ToUnity();
        }

        /// <summary>
        /// The copy gets a new 32-hex-digit GUID id and its own LocalizedString. It is added to
        /// destinationCommon through AddVector before its id is returned, and neither Blob is used.
        /// </summary>
        public string DuplicateDeep(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob)
        {
            var result = new Vector();
            result.Id = System.Guid.NewGuid().ToString("N");
            result.Name = this.Name == null ? null : new LocalizedString(this.Name);
            result.Value = this.Value;
            destinationCommon.AddVector(result);

            return result.Id;
        }

        public void DestroyDeep(Common common, Blob blob)
        {
        }
    }
}
