/*
 * Tools of the texture editor; an unset value means Select.
 */
namespace MilaBex.Studio.TextureEditor
{
    public enum Tool
    {
        Select,
        Brush,
        Eraser,
        Blur,
    }
}
