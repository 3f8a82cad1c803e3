/*
 * Immutable arguments for a colorable overlay texture conversion. It holds the material ids to act
 * on, the transferable group type, the definition, and two flags.
 */
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class ColorableOverlayTextureInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string[] materialIds;
		public readonly string transferableGroupType;
		public readonly ColorableOverlayTextureAndMaterial.Definition definition;
		public readonly bool makeGray;
		public readonly bool ignoreBetaMaterialColor;

		/// <summary>
		/// Both flags default to true, so callers that omit them get makeGray and
		/// ignoreBetaMaterialColor enabled.
		/// </summary>
		public ColorableOverlayTextureInputDataConvertArgs(string[] materialIds, string transferableGroupType, ColorableOverlayTextureAndMaterial.Definition definition, bool makeGray = true, bool ignoreBetaMaterialColor = true)
		{
			this.materialIds = materialIds;
			this.transferableGroupType = transferableGroupType;
			this.definition = definition;
			this.makeGray = makeGray;
			this.ignoreBetaMaterialColor = ignoreBetaMaterialColor;
		}
	}
}
