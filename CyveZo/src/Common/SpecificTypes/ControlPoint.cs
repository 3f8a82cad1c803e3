/*
 * A value-type surface sample holding a point, its normal and a UV, with protobuf conversion,
 * tolerance-based equality and transformation by a matrix.
 */
using UnityEngine;
using CyveZo.Common.Types.Serializable;

namespace CyveZo.Common.SpecificTypes
{
    public struct ControlPoint : IProtobufConvertibleObject<Protobuf.Specifics.ControlPoint>, System.IEquatable<ControlPoint>
    {
        public Vector3 Point { get; set; }
        public Vector3 Normal { get; set; }
        public Vector2 Uv { get; set; }

        public ControlPoint CloneSpecificDeep()
        {
            return new ControlPoint
            {
                Point = Point,
                Normal = Normal,
                Uv = Uv
            };
        }

        public Protobuf.Specifics.ControlPoint ToProtobuf()
        {
            return new Protobuf.Specifics.ControlPoint
            {
                Point = Point.ToVRoid(),
                Normal = Normal.ToVRoid(),
                Uv = Uv.ToVRoid()
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.ControlPoint serialized)
        {
            Point = serialized.Point.ToUnity();
            Normal = serialized.Normal.ToUnity();
            Uv = serialized.Uv.ToUnity();
        }

        public override bool Equals(object other)
        {
            return Equals((ControlPoint)other);
        }

        public bool Equals(ControlPoint other)
        {
            // Each component is compared by squared distance against Mathf.Epsilon, the smallest
            // positive float, so only near-identical vectors count as equal.
            if ((Point - other.Point).sqrMagnitude >= Mathf.Epsilon) return false;
            if ((Normal - other.Normal).sqrMagnitude >= Mathf.Epsilon) return false;
            if ((Uv - other.Uv).sqrMagnitude >= Mathf.Epsilon) return false;
            
            return true;
        }

        public override int GetHashCode()
        {
            // A constant hash gives any two values that Equals accepts the same hash, even though
            // their components differ slightly. As a result, every ControlPoint used as a key
            // falls into one hash bucket.
            return 0;
        }

        /// <summary>
        /// MultiplyPoint applies the matrix translation to Point, while MultiplyVector ignores
        /// translation for Normal. The normal is not renormalized afterwards, and Uv is kept
        /// unchanged.
        /// </summary>
        public ControlPoint GetTransformed(Matrix4x4 m)
        {
            return new ControlPoint()
            {
                Point = m.MultiplyPoint(Point),
                Normal = m.MultiplyVector(Normal),
                Uv = Uv,
            };
        }
    }
}
