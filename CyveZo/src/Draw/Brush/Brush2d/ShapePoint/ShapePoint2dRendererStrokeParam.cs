/*
 * Immutable per-stroke settings used by the shape pen and eraser: base radius, stamp spacing as a
 * ratio of the radius, mirroring, and whether pressure scales the radius and the opacity.
 */
namespace CyveZo.Draw.Brush.Brush2d.ShapePoint
{
    public readonly struct ShapePoint2dRendererStrokeParam : IPoint2dStrokeParam
    {
        public float Radius { get; }
        public float IntervalRatio { get; }
        public bool IsMirroring { get; }
        public bool DynamicRadius { get; }
        public bool DynamicOpacity { get; }

        public ShapePoint2dRendererStrokeParam(float radius, float intervalRatio, bool isMirroring, bool dynamicRadius, bool dynamicOpacity)
        {
            Radius = radius;
            IntervalRatio = intervalRatio;
            IsMirroring = isMirroring;
            DynamicRadius = dynamicRadius;
            DynamicOpacity = dynamicOpacity;
        }
    }
}
