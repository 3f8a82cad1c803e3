/*
 * Holds one named 4x4 matrix that lives in a Common under a string Id, and converts it to and from
 * its protobuf message. CloneSpecificDeep keeps the Id. DuplicateDeep makes a copy under a fresh
 * Id and registers it in another Common. The matrix value is a Unity struct, so every copy gets
 * its own matrix; only the localized name needs an explicit copy.
 */
using System;
using UnityEngine;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Matrix : IProtobufConvertibleObject<Protobuf.Specifics.Matrix>, ICommonObject
    {
        #region IProtobufConvertibleObject<Matrix>
        public Matrix CloneSpecificDeep()
        {
            return new Matrix
            {
                Id = this.Id,
                Name = this.Name == null ? null : new LocalizedString(this.Name),
                Value = this.Value,
            };
        }

        public Protobuf.Specifics.Matrix ToProtobuf()
        {
            return new Protobuf.Specifics.Matrix
            {
                Id = this.Id,
                Name = this.Name,
                Value = SerializableTypeConversionUtil.ToVRoid(this.Value),
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.Matrix serialized)
        {
            this.Id = serialized.Id;
            this.Name = serialized.Name;
            this.Value = SerializableTypeConversionUtil.ToUnity(serialized.Value);
        }
        #endregion

        #region ICommonObject
        public string Id { get; set; }
        public LocalizedString Name { get; set; }
        public UnityEngine.Matrix4x4 Value { get; set; }

        /// <summary>
        /// The copy gets a new Guid as its Id, formatted as 32 hex digits with no hyphens, so it
        /// never reuses the source Id in destinationCommon. The blobs are not used here.
        /// </summary>
        public string DuplicateDeep(Common sourceCommon, Common destinationCommon, Blob sourceBlob,
            Blob destinationBlob)
        {
            var destination = new Matrix();
            destination.Id = Guid.NewGuid().ToString("N");
            destination.Name = this.Name == null ? null : new LocalizedString(this.Name);
            destination.Value = this.Value;
            destinationCommon.AddMatrix(destination);
            return destination.Id;
        }

        public void DestroyDeep(Common common, Blob blob)
        {
            /* 解放すべき資源は特にない */
        }
        #endregion
    }
}
