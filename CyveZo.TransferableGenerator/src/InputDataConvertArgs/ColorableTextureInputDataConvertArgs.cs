/*
 * Immutable arguments for a colorable texture conversion. It holds the material ids, the
 * transferable group type and the definition.
 */
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class ColorableTextureInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string[] materialIds;
		public readonly string transferableGroupType;
		public readonly ColorableTextureAndMaterial.Definition definition;
		public readonly bool makeGray;
		public readonly bool ignoreBetaMaterialColor;

		/// <summary>
		/// The makeGray and ignoreBetaMaterialColor flags both default to true when the caller does
		/// not pass them.
		/// </summary>
		public ColorableTextureInputDataConvertArgs(string[] materialIds, string transferableGroupType, ColorableTextureAndMaterial.Definition definition, bool makeGray = true, bool ignoreBetaMaterialColor = true)
		{
			this.materialIds = materialIds;
			this.transferableGroupType = transferableGroupType;
			this.definition = definition;
			this.makeGray = makeGray;
			this.ignoreBetaMaterialColor = ignoreBetaMaterialColor;
		}
	}
}
