/*
 * Bundles the settings of a shape pen stroke: the stroke-level values go into a nested stroke
 * parameter exposed through StrokeParam, and color, opacity and the alpha lock flag are kept
 * beside it for the render job.
 */
using UnityEngine;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush3d.ShapePoint
{
    public struct ShapePoint3dPenRendererParam : IBrushParam<ShapePoint3dRendererStrokeParam>
    {
        public readonly ShapePoint3dRendererStrokeParam strokeParam;
        public ShapePoint3dRendererStrokeParam StrokeParam { get { return strokeParam; } }

        public readonly Color color;
        public readonly float opacity;
        /// <summary>
        /// When true, the render job restores each texel's original alpha after blending, so only
        /// color changes.
        /// </summary>
        public readonly bool alphaLocked;

        public ShapePoint3dPenRendererParam(
                Color color,
                float radius,
                float opacity,
                float intervalRatio,
                bool isMirroring,
                bool alphaLocked,
                bool dynamicRadius,
                bool dynamicOpacity)
        {
            this.strokeParam = new ShapePoint3dRendererStrokeParam(
                    radius,
                    intervalRatio,
                    isMirroring,
                    dynamicRadius,
                    dynamicOpacity);
            this.color = color;
            this.opacity = opacity;
            this.alphaLocked = alphaLocked;
        }
    }
}
