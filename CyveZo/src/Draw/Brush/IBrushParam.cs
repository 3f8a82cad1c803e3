namespace CyveZo.Draw.Brush
{
    /// <summary>
    /// Renderer settings that carry the stroke settings the event converter reads.
    /// </summary>
    public interface IBrushParam<StrokeParamType> where StrokeParamType : struct
    {
        StrokeParamType StrokeParam { get; }
    }
}
