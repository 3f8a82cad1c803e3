/*
 * Immutable bundle of the arguments a glasses conversion needs: a part group preset id, a
 * transferable group type string and a Glasses definition, all set once in the constructor.
 */
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class GlassesInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string partGroupPresetId;
		public readonly string transferableGroupType;
		public readonly Glasses.Definition definition;

		public GlassesInputDataConvertArgs(string partGroupPresetId, string transferableGroupType, Glasses.Definition definition)
		{
			this.partGroupPresetId = partGroupPresetId;
			this.transferableGroupType = transferableGroupType;
			this.definition = definition;
		}
	}
}
