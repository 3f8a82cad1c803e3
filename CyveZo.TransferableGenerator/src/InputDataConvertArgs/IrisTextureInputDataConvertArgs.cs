/*
 * Immutable arguments for an iris texture conversion. It holds the material ids, the transferable
 * group type and the iris definition.
 */
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class IrisTextureInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string[] materialIds;
		public readonly string transferableGroupType;
		public readonly IrisTextureAndMaterial.Definition definition;
		public readonly bool makeGray;
		public readonly bool ignoreBetaMaterialColor;

		/// <summary>
		/// Both flags default to true when omitted, matching the other colorable texture argument
		/// types.
		/// </summary>
		public IrisTextureInputDataConvertArgs(string[] materialIds, string transferableGroupType, IrisTextureAndMaterial.Definition definition, bool makeGray = true, bool ignoreBetaMaterialColor = true)
		{
			this.materialIds = materialIds;
			this.transferableGroupType = transferableGroupType;
			this.definition = definition;
			this.makeGray = makeGray;
			this.ignoreBetaMaterialColor = ignoreBetaMaterialColor;
		}
	}
}
