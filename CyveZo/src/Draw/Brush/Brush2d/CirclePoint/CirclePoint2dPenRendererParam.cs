/*
 * Bundles the pen's settings. Stroke-wide values go into a nested stroke param exposed through
 * StrokeParam, while color, hardness and opacity stay here for the pen render job. The job reads
 * only the color's red, green and blue channels and multiplies opacity by each point's
 * OpacityFactor.
 */
using UnityEngine;

namespace CyveZo.Draw.Brush.Brush2d.CirclePoint
{
    public readonly struct CirclePoint2dPenRendererParam : IBrushParam<CirclePoint2dRendererStrokeParam>
    {
        public readonly CirclePoint2dRendererStrokeParam strokeParam;

        public CirclePoint2dRendererStrokeParam StrokeParam => strokeParam;

        public readonly Color color;

        public readonly float hardness;
        public readonly float opacity;

        public CirclePoint2dPenRendererParam(
            Color color,
            float radius,
            float hardness,
            float opacity,
            float intervalRatio,
            bool isMirroring,
            bool dynamicRadius,
            bool dynamicOpacity
        )
        {
            strokeParam = new CirclePoint2dRendererStrokeParam(
                radius,
                intervalRatio,
                isMirroring,
                dynamicRadius,
                dynamicOpacity
            );
            this.color = color;
            this.hardness = hardness;
            this.opacity = opacity;
        }
    }
}
