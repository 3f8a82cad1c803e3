using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes.StructureTypeParameters;
using CyveZo.Common.Extensions;
using CyveZo.Common.TransferableTypes.Template;

namespace CyveZo.TransferableGenerator.EditableElement
{
	/// <summary>
	/// Points at an image value by its id inside the single transferable of the given type.
	/// </summary>
	public sealed class TransferableTypeImagePointer : TransferableTypePointerBase, IImagePointer
	{
		public string ImageId { get; }


		public TransferableTypeImagePointer(string transferableType, string imageId) : base(transferableType)
		{
			ImageId = imageId;
		}
	}
}
