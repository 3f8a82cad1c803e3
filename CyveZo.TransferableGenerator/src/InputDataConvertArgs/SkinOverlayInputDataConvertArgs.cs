/*
 * Immutable arguments for a skin overlay conversion, pairing a transferable group type with a
 * SkinOverlay definition.
 */
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class SkinOverlayInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string transferableGroupType;
		public readonly SkinOverlay.Definition definition;

		public SkinOverlayInputDataConvertArgs(string transferableGroupType, SkinOverlay.Definition definition)
		{
			this.transferableGroupType = transferableGroupType;
			this.definition = definition;
		}
	}
}
