/*
 * A stroke sample holding a bitmap position and radius, with OpacityFactor fixed at 1. GetMirrored
 * reflects x across the bitmap width and keeps y and radius, e.g. width 1024 turns x 100 into 924.
 */
using UnityEngine;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush2d.BlurPoint
{
    public readonly struct Blur2dRendererPoint : IPoint2dRendererPoint<Blur2dRendererPoint>
    {
        public Vector2 Position { get; }
        public float Radius { get; }
        public float OpacityFactor { get; }

        public Blur2dRendererPoint(Vector2 position, float radius)
        {
            Position = position;
            Radius = radius;
            OpacityFactor = 1f;
        }

        public Blur2dRendererPoint GetMirrored(BitmapSize bitmapSize)
        {
            return new Blur2dRendererPoint(new Vector3(bitmapSize.x - Position.x, Position.y), Radius);
        }
    }
}
