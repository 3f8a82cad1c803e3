/*
 * Bundles the settings of a circle pen stroke: the stroke-level values go into a nested stroke
 * parameter exposed through StrokeParam, and color, hardness and opacity are kept beside it. The
 * fields are readonly and set once by the constructor.
 */
using UnityEngine;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush3d.CirclePoint
{
    public struct CirclePoint3dPenRendererParam : IBrushParam<CirclePoint3dRendererStrokeParam>
    {
        public readonly CirclePoint3dRendererStrokeParam strokeParam;
        public CirclePoint3dRendererStrokeParam StrokeParam { get { return strokeParam; } }

        /// <summary>
        /// Stored as given, including its alpha channel.
        /// </summary>
        public readonly Color color;
        public readonly float hardness;
        public readonly float opacity;

        public CirclePoint3dPenRendererParam(
                Color color,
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
            this.color = color;
            this.hardness = hardness;
            this.opacity = opacity;
        }
    }
}
