/*
 * Points to a color by its color id.
 */
namespace CyveZo.TransferableGenerator.EditableElement
{
    public interface IColorPointer : IPointer
    {
        string ColorId { get; }
    }
}
