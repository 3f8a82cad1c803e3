/*
 * Holds a named boolean with an id and converts it to and from its protobuf form.
 * CloneSpecificDeep keeps the id and copies the name. DuplicateDeep gives the copy a new GUID id
 * and registers it in the destination Common.
 */
using UnityEngine;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;

namespace CyveZo.Common.SpecificTypes {
	public sealed class Bool : IProtobufConvertibleObject<Protobuf.Specifics.Bool>, ICommonObject {
		public string Id { get; set; }
		public CyveZo.Protobuf.LocalizedString Name { get; set; }
		public bool Value { get; set; }

		public Protobuf.Specifics.Bool ToProtobuf() {
			// Name is assigned as the same LocalizedString object rather than a copy, unlike the
			// clone and duplicate methods below.
			return new Protobuf.Specifics.Bool {
				Id = Id,
				Name = Name,
				Value = Value
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.Bool serialized) {
			Id = serialized.Id;
			Name = serialized.Name;
			Value = serialized.Value;
		}

		public Bool CloneSpecificDeep() {
			return new Bool {
				Id = Id,
				Name = (Name == null) ? null : new LocalizedString(Name),
				Value = Value
			};
		}

		/// <summary>
		/// Only destinationCommon is written here, because a Bool owns no blobs or nested objects
		/// to copy.
		/// </summary>
		public string DuplicateDeep(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob) {
			var bool_ = new Bool {
				Id = System.Guid.NewGuid().ToString("N"),
				Name = (Name == null)?null:new LocalizedString(Name),
				Value = Value,
			};

			destinationCommon.AddBool(bool_);
			return bool_.Id;
		}

		/// <summary>
		/// A Bool holds no blob or child object, so there is nothing to release.
		/// </summary>
		public void DestroyDeep(Common common, Blob blob) {
			return;
		}
	}
}
