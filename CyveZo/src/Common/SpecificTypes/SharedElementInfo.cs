using System;
using CyveZo.Common.AssetTypes;

namespace CyveZo.Common.SpecificTypes
{
	/// <summary>
	/// Null-tolerant wrappers for the optional record that stores a SharedElementInfo.
	/// </summary>
	public static class OptionalSharedElementInfoExtension
	{
		public static Protobuf.Specifics.OptionalSharedElementInfo ToOptionalProtobuf(this SharedElementInfo sharedElementInfo)
		{
			Protobuf.Specifics.OptionalSharedElementInfo serialized = new Protobuf.Specifics.OptionalSharedElementInfo();

			// A null info is stored as an empty optional, and ToOptionalObject turns that back
			// into null.
			if (sharedElementInfo == null) serialized.ClearOptionalBody();
			else serialized.Body = sharedElementInfo.ToProtobuf();

			return serialized;
		}

		public static SharedElementInfo ToOptionalObject(this Protobuf.Specifics.OptionalSharedElementInfo serialized, int schemaVersion)
		{
			// Both a missing wrapper and a wrapper with no body give null.
			if (serialized?.Body == null) return null;
			SharedElementInfo @object = new SharedElementInfo();
			@object.FromProtobuf(schemaVersion, serialized.Body);
			return @object;
		}
	}

	public sealed class SharedElementInfo : IProtobufConvertibleObject<Protobuf.Specifics.SharedElementInfo>
	{
		public string SharedElementId { get; set; }

		// NOTE: ResourceName is the unique unchangable string that represents a shared recipe.
		// - SharedElementId: If the user changes the recipe to a different recipe, the shared element id also changes
		// - ResourceName: This value doesn't change until the user uses another copy of the recipe in the library directly
		public string ResourceName { get; set; }

		public SharedElementInfo() { }

		/// <summary>
		/// Both values are required here. The parameterless constructor leaves them null for
		/// FromProtobuf to fill in.
		/// </summary>
		public SharedElementInfo(string id, string resourceName)
		{
			if (id == null) throw new ArgumentNullException("id");
			if (resourceName == null) throw new ArgumentNullException("resourceName");
			SharedElementId = id;
			ResourceName = resourceName;
		}

		public SharedElementInfo CloneSpecificDeep()
		{
			return new SharedElementInfo
			{
				SharedElementId = SharedElementId,
				ResourceName = ResourceName,
			};
		}

		public Protobuf.Specifics.SharedElementInfo ToProtobuf()
		{
			return new Protobuf.Specifics.SharedElementInfo
			{
				SharedElementId = SharedElementId,
				ResourceName = ResourceName,
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.SharedElementInfo serialized)
		{
			SharedElementId = serialized.SharedElementId;
			ResourceName = serialized.ResourceName;
		}

		/// <summary>
		/// Only the id is refreshed. It is looked up by ResourceName, which is the stable key
		/// across updates.
		/// </summary>
		public void UpdateAssets(AssetUpdateInfo updateInfo)
		{
			SharedElementId = updateInfo.GetUpdatedId(ResourceName);
		}
	}
}
