/*
 * An image pointer that finds its transferable by type; the constructor's imageId argument becomes
 * ImageId.
 */
using CyveZo.AssetStorage;
using CyveZo.Common;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public sealed class TransferableTypeImagePointer : TransferableTypePointerBase, IImagePointer
	{
		public string ImageId { get; }


		public TransferableTypeImagePointer(string transferableType, string imageId) : base(transferableType)
		{
			ImageId = imageId;
		}
	}
}
