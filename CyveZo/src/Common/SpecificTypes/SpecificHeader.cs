namespace CyveZo.Common.SpecificTypes
{
	/// <summary>
	/// Identifies one specific recipe. It stores the record schema version separately from the
	/// recipe format version.
	/// </summary>
	public sealed class SpecificHeader : IProtobufConvertibleObject<Protobuf.Specifics.SpecificHeader>
	{
		public string Id { get; private set; }

		// NOTE: ResourceName is the unique unchangable string that represents SpecificRecipe resource
		// - Id: If the user changes the recipe to a different recipe, the id also changes
		// - ResourceName: This value doesn't change until the user uses another VRM in the library directly
		public string ResourceName { get; private set; }
		
		public int SpecificFormatVersion { get; set; }

		/// <summary>
		/// Two draws are taken in this order, id first and then resource name. Swapping them
		/// changes which value each field gets from a given generator.
		/// </summary>
		public static SpecificHeader CreateNew(ReproductiveRandomIdGenerator reproductiveRandomIdGenerator)
		{
			return new SpecificHeader
			{
				Id = reproductiveRandomIdGenerator.GetNext(),
				ResourceName = reproductiveRandomIdGenerator.GetNext(),
				SpecificFormatVersion = SchemaVersionConstants.CurrentSpecificFormatVersion,
			};
		}

		public SpecificHeader CloneSpecificDeep()
		{
			return new SpecificHeader
			{
				Id = Id,
				ResourceName = ResourceName,
				SpecificFormatVersion = SpecificFormatVersion,
			};
		}

		public Protobuf.Specifics.SpecificHeader ToProtobuf()
		{
			return new Protobuf.Specifics.SpecificHeader
			{
				SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
				Id = Id,
				ResourceName = ResourceName,
				SpecificFormatVersion = SpecificFormatVersion,
			};
		}

		public void FromProtobuf(int _schemaVersion, Protobuf.Specifics.SpecificHeader serialized)
		{
			Id = serialized.Id;
			ResourceName = serialized.ResourceName;
			SpecificFormatVersion = serialized.SpecificFormatVersion;
		}
	}
}
