/*
 * Immutable holder of the stroke-level settings that Blur2dRendererParam builds from its
 * constructor arguments and exposes through StrokeParam. It stores values only and runs no logic.
 */
namespace CyveZo.Draw.Brush.Brush2d.BlurPoint
{
    public readonly struct Blur2dRendererStrokeParam : IPoint2dStrokeParam
    {
        public float Radius { get; }
        public float IntervalRatio { get; }
        public bool IsMirroring { get; }
        public bool DynamicRadius { get; }
        public bool DynamicOpacity { get; }

        public Blur2dRendererStrokeParam(float radius, float intervalRatio, bool isMirroring, bool dynamicRadius, bool dynamicOpacity)
        {
            Radius = radius;
            IntervalRatio = intervalRatio;
            IsMirroring = isMirroring;
            DynamicRadius = dynamicRadius;
            DynamicOpacity = dynamicOpacity;
        }
    }
}
