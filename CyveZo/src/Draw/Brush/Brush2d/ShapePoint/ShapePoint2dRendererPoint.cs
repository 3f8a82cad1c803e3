/*
 * Immutable brush stamp holding a bitmap position, radius, opacity factor and mirrored flag.
 * GetMirrored reflects x across the bitmap width (width 1024, x 100 becomes 924) and toggles the
 * flag, so the renderers flip the shape horizontally.
 */
using UnityEngine;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush2d.ShapePoint
{
    public readonly struct ShapePoint2dRendererPoint : IPoint2dRendererPoint<ShapePoint2dRendererPoint>
    {
        public Vector2 Position { get; }
        public float Radius { get; }
        public float OpacityFactor { get; }
        public bool Mirrored { get; }

        public ShapePoint2dRendererPoint(Vector2 position, float radius, float opacityFactor, bool mirrored)
        {
            Position = position;
            Radius = radius;
            OpacityFactor = opacityFactor;
            Mirrored = mirrored;
        }

        public ShapePoint2dRendererPoint GetMirrored(BitmapSize bitmapSize)
        {
            return new ShapePoint2dRendererPoint(new Vector3(bitmapSize.x - Position.x, Position.y), Radius, OpacityFactor, !Mirrored);
        }
    }
}
