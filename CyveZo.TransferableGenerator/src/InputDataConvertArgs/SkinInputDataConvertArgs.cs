/*
 * Immutable arguments for a skin conversion, pairing a transferable group type string with a Skin
 * definition.
 */
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class SkinInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string transferableGroupType;
		public readonly Skin.Definition definition;

		public SkinInputDataConvertArgs(string transferableGroupType, Skin.Definition definition)
		{
			this.transferableGroupType = transferableGroupType;
			this.definition = definition;
		}
	}
}
