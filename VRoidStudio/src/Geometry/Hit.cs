/*
 * Result of a face raycast: hit point and interpolated texture coordinate.
 */
using UnityEngine;

namespace VRoidStudio.Geometry
{
    class Hit
    {
        public Face Face { get; set; }
        public Vector3 Point { get; set; }
        public Vector2 TexCoord { get; set; }
    }
}
