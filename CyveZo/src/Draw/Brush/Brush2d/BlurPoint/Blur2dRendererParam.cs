/*
 * Bundles the blur brush settings. The radius, interval, mirroring and dynamic flags are packed
 * into strokeParam, while the blur ratio, strength, mirroring and alpha lock are read directly by
 * Blur2dRenderer's RenderJob.
 */
namespace CyveZo.Draw.Brush.Brush2d.BlurPoint
{
    public readonly struct Blur2dRendererParam : IBrushParam<Blur2dRendererStrokeParam>
    {
        public readonly Blur2dRendererStrokeParam strokeParam;
        public Blur2dRendererStrokeParam StrokeParam => strokeParam;
        /// <summary>
        /// Multiplies the per-pixel blur kernel radius in RenderJob.Sample, so 0 collapses the
        /// kernel to the pixel itself.
        /// </summary>
        public readonly float blurRadiusRatio;
        /// <summary>
        /// Blend weight in RenderJob.Store between the original pixel (at 0) and the blurred one
        /// (at 1).
        /// </summary>
        public readonly float strength;
        /// <summary>
        /// This copy is the one Store reads; the same value is also passed into strokeParam.
        /// </summary>
        public readonly bool isMirroring;
        /// <summary>
        /// When set, Sample keeps each pixel's original alpha instead of the averaged one.
        /// </summary>
        public readonly bool alphaLocked;

        /// <summary>
        /// 2dブラシ 
        /// </summary>
        /// <param name="radius">ブラシの半径</param>
        /// <param name="blurRadiusRatio">ブラシの硬さ</param>
        /// <param name="strength">不透明度</param>
        /// <param name="intervalRatio">ブラシ同士の重なり具合</param>
        public Blur2dRendererParam(float radius, float blurRadiusRatio, float strength, float intervalRatio, bool isMirroring, bool alphaLocked, bool dynamicRadius, bool dynamicOpacity)
        {
            strokeParam = new Blur2dRendererStrokeParam(radius, intervalRatio, isMirroring, dynamicRadius,
                dynamicOpacity);
            this.blurRadiusRatio = blurRadiusRatio;
            this.strength = strength;
            this.isMirroring = isMirroring;
            this.alphaLocked = alphaLocked;
        }
    }
}
