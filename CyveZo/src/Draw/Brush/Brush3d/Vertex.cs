/*
 * Immutable mesh vertex. UvWorldMapUtil and SpatialHashUtil read its position as a world position,
 * and the UV map also uses its normal and uv.
 */
using UnityEngine;

namespace CyveZo.Draw.Brush.Brush3d
{
    public readonly struct Vertex
    {
        public readonly Vector3 position;
        public readonly Vector3 normal;
        public readonly Vector2 uv;

        public Vertex(Vector3 position, Vector3 normal, Vector2 uv)
        {
            this.position = position;
            this.normal = normal;
            this.uv = uv;
        }
    }
}
