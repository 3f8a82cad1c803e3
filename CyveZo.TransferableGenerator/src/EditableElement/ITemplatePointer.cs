/*
 * Points to an editable template, exposing its template type and a pointer collector.
 */
using CyveZo.Common.TransferableTypes;

namespace CyveZo.TransferableGenerator.EditableElement
{
    public interface ITemplatePointer : IPointer
    {
        TransferableGroupEditableTemplateType Type { get; }
        TemplatePointerCollector TemplatePointerCollector { get; }
    }
}
