/*
 * Immutable per-stroke settings of a circle-point 3d brush, all set once by the constructor:
 * radius, interval ratio, the mirroring flag and the dynamic radius and dynamic opacity flags. The
 * eraser and pen parameter structs nest these values and expose them through StrokeParam.
 */
namespace CyveZo.Draw.Brush.Brush3d.CirclePoint
{
    public readonly struct CirclePoint3dRendererStrokeParam :
        IPoint3dStrokeParam
    {
        public float Radius { get; }
        public float IntervalRatio { get; }
        public bool IsMirroring { get; }
        public bool DynamicRadius { get; }
        public bool DynamicOpacity { get; }

        public CirclePoint3dRendererStrokeParam(
                float radius,
                float intervalRatio,
                bool isMirroring,
                bool dynamicRadius,
                bool dynamicOpacity)
        {
            this.Radius = radius;
            this.IntervalRatio = intervalRatio;
            this.IsMirroring = isMirroring;
            this.DynamicRadius = dynamicRadius;
            this.DynamicOpacity = dynamicOpacity;
        }
    }
}
