/*
 * Bundles the settings of a circle eraser stroke: radius, interval ratio, mirroring and the
 * dynamic radius and opacity flags go into a nested stroke parameter exposed through StrokeParam,
 * while hardness and opacity stay here, where the eraser render job reads them for every texel.
 */
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush3d.CirclePoint
{
    public readonly struct CirclePoint3dEraserRendererParam : IBrushParam<CirclePoint3dRendererStrokeParam>
    {
        public readonly CirclePoint3dRendererStrokeParam strokeParam;
        public CirclePoint3dRendererStrokeParam StrokeParam { get { return strokeParam; } }

        public readonly float hardness;
        public readonly float opacity;

        public CirclePoint3dEraserRendererParam(
                float radius,
                float hardness,
                float opacity,
                float intervalRatio,
                bool isMirroring,
                bool dynamicRadius,
                bool dynamicOpacity)
        {
            this.strokeParam = new CirclePoint3dRendererStrokeParam(
                    radius,
                    intervalRatio,
                    isMirroring,
                    dynamicRadius,
                    dynamicOpacity);
            this.hardness = hardness;
            this.opacity = opacity;
        }
    }
}
