/*
 * Arguments for a hair conversion, pairing a transferable group type with a Hair definition.
 */
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class HairInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string transferableGroupType;
		/// <summary>
		/// Unlike the group type, this field is not readonly and can be replaced after
		/// construction.
		/// </summary>
		public Hair.Definition definition;
		public HairInputDataConvertArgs(string transferableGroupType, Hair.Definition definition)
		{
			this.transferableGroupType = transferableGroupType;
			this.definition = definition;
		}
	}
}
