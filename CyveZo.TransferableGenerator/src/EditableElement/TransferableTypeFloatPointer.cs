/*
 * A float pointer that finds its transferable by type; the constructor's floatId argument becomes
 * ValueId.
 */
using CyveZo.AssetStorage;
using CyveZo.Common;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public sealed class TransferableTypeFloatPointer : TransferableTypePointerBase, IFloatPointer
	{
		public string ValueId { get; }


		public TransferableTypeFloatPointer(string transferableType, string floatId) : base(transferableType)
		{
			ValueId = floatId;
		}
	}
}
