namespace CyveZo.Draw.Brush
{
    /// <summary>
    /// How a brush radius is measured: in texture pixels, or by surface area on the model.
    /// </summary>
    public enum SizeSpace
    {
        UV,
        World,
    }
}
