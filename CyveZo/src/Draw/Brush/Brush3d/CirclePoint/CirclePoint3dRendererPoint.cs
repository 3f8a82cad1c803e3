/*
 * Immutable description of one circular dab in world space: its center, the direction it points
 * along, its radius and a per-point opacity factor that the render job multiplies into the dab's
 * strength.
 */
using UnityEngine;

namespace CyveZo.Draw.Brush.Brush3d.CirclePoint
{
    public readonly struct CirclePoint3dRendererPoint : IPoint3dRendererPoint<CirclePoint3dRendererPoint>
    {
        public Vector3 Position { get; }
        public Vector3 Direction { get; }
        public float Radius { get; }
        public float OpacityFactor { get; }

        public CirclePoint3dRendererPoint(Vector3 position, Vector3 direction, float radius, float opacityFactor)
        {
            Position = position;
            Direction = direction;
            Radius = radius;
            OpacityFactor = opacityFactor;
        }

        /// <summary>
        /// Reflects the dab across the plane x = 0: position (1, 2, 3) becomes (-1, 2, 3), and the
        /// direction is flipped the same way.
        /// </summary>
        public CirclePoint3dRendererPoint GetMirrored()
        {
            return new CirclePoint3dRendererPoint(
                    new Vector3(-Position.x, Position.y, Position.z),
                    new Vector3(-Direction.x, Direction.y, Direction.z),
                    Radius,
                    OpacityFactor);
        }
    }
}
