/*
 * A color pointer that finds its transferable by type; the constructor's colorId argument becomes
 * ColorId.
 */
using CyveZo.AssetStorage;
using CyveZo.Common;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public sealed class TransferableTypeColorPointer : TransferableTypePointerBase, IColorPointer
	{
		public string ColorId { get; }


		public TransferableTypeColorPointer(string transferableType, string colorId) : base(transferableType)
		{
			ColorId = colorId;
		}
	}
}
