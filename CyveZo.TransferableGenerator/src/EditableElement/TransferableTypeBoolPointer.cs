/*
 * A bool pointer that finds its transferable by type; the constructor's boolId argument becomes
 * ValueId.
 */
using CyveZo.AssetStorage;
using CyveZo.Common;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public sealed class TransferableTypeBoolPointer : TransferableTypePointerBase, IBoolPointer
	{
		public string ValueId { get; }


		public TransferableTypeBoolPointer(string transferableType, string boolId) : base(transferableType)
		{
			ValueId = boolId;
		}
	}
}
