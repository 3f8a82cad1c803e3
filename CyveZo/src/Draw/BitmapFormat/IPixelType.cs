namespace CyveZo.Draw.BitmapFormat
{
    /// <summary>
    /// Marks a pixel struct whose memory layout matches a texture format.
    /// </summary>
    public interface IPixelType
    {
    }
}
