/*
 * Points to a boolean value by its value id.
 */
namespace CyveZo.TransferableGenerator.EditableElement
{
    public interface IBoolPointer : IPointer
    {
        string ValueId { get; }
    }
}
