/*
 * Distinguishes a plain source image from an editable one.
 */
namespace CyveZo.TransferableGenerator
{
    public enum SourceImageType
    {
        PlainImage,
        EditableImage
    }
}
