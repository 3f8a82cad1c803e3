/*
 * A template pointer that finds its transferable by type and carries the template's editable type
 * and a TemplatePointerCollector with the pointers for that template's own edit keys.
 */
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.TransferableTypes;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public sealed class TransferableTypeTemplatePointer : TransferableTypePointerBase, ITemplatePointer
	{
		public TransferableGroupEditableTemplateType Type { get; }
		public TemplatePointerCollector TemplatePointerCollector { get; }


		public TransferableTypeTemplatePointer(string transferableType, TransferableGroupEditableTemplateType type, TemplatePointerCollector templatePointerCollector) : base(transferableType)
		{
			Type = type;
			TemplatePointerCollector = templatePointerCollector;
		}
	}
}
