/*
 * Immutable stroke-wide settings for the circle brushes, shared by the pen and eraser params
 * through their StrokeParam property. All values are fixed in the constructor, and the circle
 * event converter reads DynamicOpacity to choose between pressure and a factor of 1.
 */
namespace CyveZo.Draw.Brush.Brush2d.CirclePoint
{
    public readonly struct CirclePoint2dRendererStrokeParam : IPoint2dStrokeParam
    {
        public float Radius { get; }
        public float IntervalRatio { get; }
        public bool IsMirroring { get; }
        public bool DynamicRadius { get; }
        public bool DynamicOpacity { get; }

        public CirclePoint2dRendererStrokeParam(
            float radius,
            float intervalRatio,
            bool isMirroring,
            bool dynamicRadius,
            bool dynamicOpacity
        )
        {
            Radius = radius;
            IntervalRatio = intervalRatio;
            IsMirroring = isMirroring;
            DynamicRadius = dynamicRadius;
            DynamicOpacity = dynamicOpacity;
        }
    }
}
