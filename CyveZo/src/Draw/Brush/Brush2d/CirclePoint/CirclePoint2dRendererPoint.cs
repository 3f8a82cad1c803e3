/*
 * One dab of a circle stroke: where it lands in bitmap space, how large it is and how strong it is
 * relative to the brush opacity. The render jobs read all three values, and GetMirrored produces
 * the left-right reflected twin.
 */
using UnityEngine;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush2d.CirclePoint
{
    public readonly struct CirclePoint2dRendererPoint : IPoint2dRendererPoint<CirclePoint2dRendererPoint>
    {
        public Vector2 Position { get; }
        public float Radius { get; }
        public float OpacityFactor { get; }

        public CirclePoint2dRendererPoint(Vector2 position, float radius, float opacityFactor)
        {
            Position = position;
            Radius = radius;
            OpacityFactor = opacityFactor;
        }

        /// <summary>
        /// Reflects x across the bitmap width: with width 1024, the center 100.5 of pixel 100 maps
        /// to 923.5, the center of pixel 923. The Vector3 is narrowed to a Vector2.
        /// </summary>
        public CirclePoint2dRendererPoint GetMirrored(BitmapSize bitmapSize)
            => new(new Vector3(bitmapSize.x - Position.x, Position.y), Radius, OpacityFactor);
    }
}
