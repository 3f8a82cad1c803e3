/*
 * Immutable eraser settings. Radius, interval, mirroring and the dynamic flags go into the nested
 * stroke parameters, while opacity and alphaLocked stay here for the eraser job to read per texel.
 */
namespace CyveZo.Draw.Brush.Brush3d.ShapePoint
{
    public readonly struct ShapePoint3dEraserRendererParam : IBrushParam<ShapePoint3dRendererStrokeParam>
    {
        public readonly ShapePoint3dRendererStrokeParam strokeParam;
        /// <summary>
        /// Multiplies every point's strength in the eraser job.
        /// </summary>
        public readonly float opacity;
        public readonly bool alphaLocked;

        public ShapePoint3dRendererStrokeParam StrokeParam => strokeParam;

        public ShapePoint3dEraserRendererParam(
            float radius, float opacity, float intervalRatio, bool isMirroring, bool alphaLocked, bool dynamicRadius, bool dynamicOpacity)
        {
            strokeParam = new ShapePoint3dRendererStrokeParam(
                radius, intervalRatio, isMirroring, dynamicRadius, dynamicOpacity);
            this.opacity = opacity;
            this.alphaLocked = alphaLocked;
        }
    }
}
