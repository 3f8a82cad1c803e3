/*
 * Immutable bundle of the arguments an attachment conversion needs: a part group preset id, a
 * transferable group type string and an Attachment definition, all set once in the constructor.
 */
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConvertArgs
{
	public sealed class AttachmentInputDataConvertArgs : IInputDataConvertArgs
	{
		public readonly string partGroupPresetId;
		public readonly string transferableGroupType;
		public readonly Attachment.Definition definition;

		public AttachmentInputDataConvertArgs(string partGroupPresetId, string transferableGroupType, Attachment.Definition definition)
		{
			this.partGroupPresetId = partGroupPresetId;
			this.transferableGroupType = transferableGroupType;
			this.definition = definition;
		}
	}
}
