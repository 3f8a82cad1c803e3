/*
 * Points to an image by its image id.
 */
namespace CyveZo.TransferableGenerator.EditableElement
{
    public interface IImagePointer : IPointer
    {
        string ImageId { get; }
    }
}
