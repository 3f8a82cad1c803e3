/*
 * Bundles the eraser's settings. Stroke-wide values (radius, spacing ratio, mirroring and the
 * dynamic-radius and dynamic-opacity switches) go into a nested stroke param exposed through
 * StrokeParam, while hardness and opacity stay here for the eraser render job to read per pixel.
 */
namespace CyveZo.Draw.Brush.Brush2d.CirclePoint
{
    public readonly struct CirclePoint2dEraserRendererParam : IBrushParam<CirclePoint2dRendererStrokeParam>
    {
        public readonly CirclePoint2dRendererStrokeParam strokeParam;

        public CirclePoint2dRendererStrokeParam StrokeParam => strokeParam;

        /// <summary>
        /// Enters the falloff as 1 - hardness, so values below 1 give a soft edge that widens as
        /// the value drops.
        /// </summary>
        public readonly float hardness;
        public readonly float opacity;

        public CirclePoint2dEraserRendererParam(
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
            this.hardness = hardness;
            this.opacity = opacity;
        }
    }
}
