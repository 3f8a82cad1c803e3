using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
	/// <summary>
	/// Null-tolerant wrappers for the optional record that stores a TransferElementInfo. A null
	/// object and an empty body map to each other.
	/// </summary>
	public static class OptionalTransferElementInfoExtension
	{
		public static Protobuf.Specifics.OptionalTransferElementInfo ToOptionalProtobuf(this TransferElementInfo transferElementInfo)
		{
			Protobuf.Specifics.OptionalTransferElementInfo serialized = new Protobuf.Specifics.OptionalTransferElementInfo();

			if (transferElementInfo == null) serialized.ClearOptionalBody();
			else serialized.Body = transferElementInfo.ToProtobuf();

			return serialized;
		}

		/// <summary>
		/// Both a missing wrapper and a wrapper with no body give null, so no empty
		/// TransferElementInfo is ever created.
		/// </summary>
		public static TransferElementInfo ToOptionalObject(this Protobuf.Specifics.OptionalTransferElementInfo serialized, int schemaVersion)
		{
			if (serialized?.Body == null) return null;
			TransferElementInfo @object = new TransferElementInfo();
			@object.FromProtobuf(schemaVersion, serialized.Body);
			return @object;
		}
	}

	public sealed class TransferElementInfo : IProtobufConvertibleObject<Protobuf.Specifics.TransferElementInfo>
	{
		public string TransferElementId { get; set; }

		// NOTE: ResourceName is the unique unchangeable byte string of a VRM
		// - TransferElementId: If the user changes the recipe to a different VRM, this id also changes
		// - ResourceName: This value doesn't change until the user uses another copy of the VRM in the library directly
		public string ResourceName { get; set; }

		/// <summary>
		/// Stored and cloned as-is. Nothing in this class reads it.
		/// </summary>
		public string OriginalSpecificElementId { get; set; }

		public Protobuf.Specifics.TransferElementInfo ToProtobuf()
		{
			return new Protobuf.Specifics.TransferElementInfo
			{
				TransferElementId = TransferElementId,
				ResourceName = ResourceName,
				OriginalSpecificElementId = OriginalSpecificElementId,
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.TransferElementInfo serialized)
		{
			TransferElementId = serialized.TransferElementId;
			ResourceName = serialized.ResourceName;
			OriginalSpecificElementId = serialized.OriginalSpecificElementId;
		}

		/// <summary>
		/// All three fields are strings, so copying the references gives an independent copy.
		/// </summary>
		public TransferElementInfo CloneSpecificDeep()
		{
			return new TransferElementInfo
			{
				TransferElementId = TransferElementId,
				ResourceName = ResourceName,
				OriginalSpecificElementId = OriginalSpecificElementId,
			};
		}
	}
}
