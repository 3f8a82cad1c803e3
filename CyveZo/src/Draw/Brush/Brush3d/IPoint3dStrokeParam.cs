namespace CyveZo.Draw.Brush.Brush3d
{
    /// <summary>
    /// Stroke settings that 3D point converters read.
    /// </summary>
    public interface IPoint3dStrokeParam
    {
        float Radius { get; }
        float IntervalRatio { get; }
        bool IsMirroring { get; }
        bool DynamicRadius { get; }
    }
}
