/*
 * Immutable description of one shape dab in world space: its center, direction, radius, a
 * per-point opacity factor, and whether the mask is read flipped.
 */
using UnityEngine;

namespace CyveZo.Draw.Brush.Brush3d.ShapePoint
{
    public readonly struct ShapePoint3dRendererPoint : IPoint3dRendererPoint<ShapePoint3dRendererPoint>
    {
        public Vector3 Position { get; }
        public Vector3 Direction { get; }
        public float Radius { get; }
        public float OpacityFactor { get; }
        public bool Mirrored { get; }

        public ShapePoint3dRendererPoint(Vector3 position, Vector3 direction, float radius, float opacityFactor, bool mirrored)
        {
            Position = position;
            Direction = direction;
            Radius = radius;
            OpacityFactor = opacityFactor;
            Mirrored = mirrored;
        }

        /// <summary>
        /// Reflects position and direction across the plane x = 0 and toggles Mirrored, so
        /// mirroring twice gives back the original point.
        /// </summary>
        public ShapePoint3dRendererPoint GetMirrored()
        {
            return new ShapePoint3dRendererPoint(
                    new Vector3(-Position.x, Position.y, Position.z),
                    new Vector3(-Direction.x, Direction.y, Direction.z),
                    Radius,
                    OpacityFactor,
                    !Mirrored);
        }
    }
}
