/*
 * Points to a float value by its value id.
 */
namespace CyveZo.TransferableGenerator.EditableElement
{
    public interface IFloatPointer : IPointer
    {
        string ValueId { get; }
    }
}
