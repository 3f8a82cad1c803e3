/*
 * Produces medium and low versions of an image from its original bytes.
 */
namespace CyveZo.TransferableGenerator
{
    public interface ITextureResizer
    {
        void ShrinkTexture(
            byte[] originalImageData,
            out byte[] medImageData,
            out byte[] lowImageData);
    }
}
