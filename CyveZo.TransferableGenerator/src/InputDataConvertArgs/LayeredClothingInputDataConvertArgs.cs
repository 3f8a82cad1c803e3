/*
 * Arguments for a layered clothing conversion. The constructor copies the group type and the three
 * definitions out of a ClothingTransferableGroupDef: clothing mesh, template overlay and alpha
 * mask. Only the part group preset id pattern is supplied separately by the caller.
 */
using CyveZo.Common.TransferableTypes;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class LayeredClothingInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string transferableGroupType;
		public readonly string partGroupPresetIdPattern;
		public readonly Clothing.Definition clothingDefinition;
		public readonly TemplateOverlay.Definition overlayDefinition;
		public readonly AlphaMask.Definition alphaMaskDefinition;

		public LayeredClothingInputDataConvertArgs(string partGroupPresetIdPattern, ClothingTransferableGroupDef clothingTransferableGroupDef)
		{
			// Reads the type through the TransferableGroupType property, while the three
			// definitions come from fields of the same object.
			transferableGroupType = clothingTransferableGroupDef.TransferableGroupType;
			this.partGroupPresetIdPattern = partGroupPresetIdPattern;
			clothingDefinition = clothingTransferableGroupDef.clothingDefinition;
			overlayDefinition = clothingTransferableGroupDef.templateOverlayDefinition;
			alphaMaskDefinition = clothingTransferableGroupDef.alphaMaskDefinition;
		}
	}
}
