/*
 * Immutable per-stroke settings of a shape-point 3d brush, all set once by the constructor:
 * radius, interval ratio, the mirroring flag and the dynamic radius and dynamic opacity flags,
 * nested inside the shape pen parameter.
 */
namespace CyveZo.Draw.Brush.Brush3d.ShapePoint
{
    public readonly struct ShapePoint3dRendererStrokeParam :
        IPoint3dStrokeParam
    {
        public float Radius { get; }
        public float IntervalRatio { get; }
        public bool IsMirroring { get; }
        public bool DynamicRadius { get; }
        public bool DynamicOpacity { get; }

        public ShapePoint3dRendererStrokeParam(
                float radius,
                float intervalRatio,
                bool isMirroring,
                bool dynamicRadius,
                bool dynamicOpacity)
        {
            Radius = radius;
            IntervalRatio = intervalRatio;
            IsMirroring = isMirroring;
            DynamicRadius = dynamicRadius;
            DynamicOpacity = dynamicOpacity;
        }
    }
}
