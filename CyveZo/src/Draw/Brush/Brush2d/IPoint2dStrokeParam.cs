namespace CyveZo.Draw.Brush.Brush2d
{
    /// <summary>
    /// Stroke settings that 2D point converters read.
    /// </summary>
    public interface IPoint2dStrokeParam
    {
        float Radius { get; }
        float IntervalRatio { get; }
        bool IsMirroring { get; }
        bool DynamicRadius { get; }
    }
}
