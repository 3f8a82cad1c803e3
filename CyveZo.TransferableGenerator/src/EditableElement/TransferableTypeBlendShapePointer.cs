/*
 * A blend-shape pointer that finds its transferable by type and carries a value id and a
 * BlendShapeKey; the constructor's floatId argument becomes ValueId.
 */
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public sealed class TransferableTypeBlendShapePointer : TransferableTypePointerBase, IBlendShapePointer
	{
		public string ValueId { get; }
		public BlendShapeKey BlendShapeKey { get; }


		public TransferableTypeBlendShapePointer(string transferableType, string floatId, BlendShapeKey blendShapeKey) : base(transferableType)
		{
			ValueId = floatId;
			BlendShapeKey = blendShapeKey;
		}
	}
}
