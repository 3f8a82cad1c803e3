/*
 * A bone-parameter pointer that finds its transferable by type and carries only a parameter key.
 */
using CyveZo.AssetStorage;
using CyveZo.Common;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public sealed class TransferableTypeBoneParameterPointer : TransferableTypePointerBase, IBoneParameterPointer
	{
		public string ParamKey { get; }


		public TransferableTypeBoneParameterPointer(string transferableType, string paramKey) : base(transferableType)
		{
			ParamKey = paramKey;
		}
	}
}
