/*
 * Holds a named Unity color with an id and converts the value between the Unity color and the
 * protobuf color type. CloneSpecificDeep keeps the id. DuplicateDeep assigns a new GUID id and
 * adds the copy to the destination Common.
 */
using UnityEngine;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;

namespace CyveZo.Common.SpecificTypes {
	public sealed class Color : IProtobufConvertibleObject<Protobuf.Specifics.Color>, ICommonObject {
		public string Id { get; set; }
		public CyveZo.Protobuf.LocalizedString Name { get; set; }
		public UnityEngine.Color Value { get; set; }

		public Protobuf.Specifics.Color ToProtobuf() {
			return new Protobuf.Specifics.Color {
				Id = Id,
				Name = Name,
				Value = Value.ToVRoid()
			};
		}

		/// <summary>
		/// Name is taken by reference from the serialized message. The value goes through the
		/// conversion to a Unity color.
		/// </summary>
		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.Color serialized) {
			Id = serialized.Id;
			Name = serialized.Name;
			Value = serialized.Value.ToUnity();
		}

		public Color CloneSpecificDeep() {
			return new Color {
				Id = Id,
				Name = (Name == null) ? null : new LocalizedString(Name),
				Value = Value
			};
		}

		/// <summary>
		/// UnityEngine.Color is a struct, so assigning Value copies it. Only the name needs an
		/// explicit copy.
		/// </summary>
		public string DuplicateDeep(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob) {
			var color = new Color {
				Id = System.Guid.NewGuid().ToString("N"),
				Name = (Name == null)?null:new LocalizedString(Name),
				Value = Value,
			};

			destinationCommon.AddColor(color);
			return color.Id;
		}

		/// <summary>
		/// Left empty because a Color owns no blobs or child objects.
		/// </summary>
		public void DestroyDeep(Common common, Blob blob) {
		}
	}
}
