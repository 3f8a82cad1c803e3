// Stand-in for the Unity engine's Ray: it computes for real.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Ray
    {
        private Vector3 _origin;
        private Vector3 _direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            _origin = origin;
            _direction = direction.normalized;
        }

        public Vector3 origin { get => _origin; set => _origin = value; }
        public Vector3 direction { get => _direction; set => _direction = value.normalized; }

        public override string ToString() => $"Origin: {_origin}, Dir: {_direction}";
    }
}
