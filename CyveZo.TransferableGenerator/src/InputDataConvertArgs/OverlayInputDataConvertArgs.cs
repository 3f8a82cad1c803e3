/*
 * Immutable arguments for an overlay conversion: the transferable group type, an Overlay
 * definition and a grayscale flag.
 */
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class OverlayInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string transferableGroupType;
		public readonly Overlay.Definition definition;
		public readonly bool grayscale;

		/// <summary>
		/// The grayscale flag defaults to false when it is not passed.
		/// </summary>
		public OverlayInputDataConvertArgs(string transferableGroupType, Overlay.Definition definition, bool grayscale = false)
		{
			this.transferableGroupType = transferableGroupType;
			this.definition = definition;
			this.grayscale = grayscale;
		}
	}
}
