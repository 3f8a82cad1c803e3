/*
 * Position, rotation and scale value with TRS matrix building, protobuf conversion and
 * tolerance-based equality.
 */
using System;
using UnityEngine;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using vec3 = UnityEngine.Vector3;
using vec4 = UnityEngine.Vector4;
using quat = UnityEngine.Quaternion;
using Matrix4x4 = UnityEngine.Matrix4x4;

namespace CyveZo.Common.Types
{
    public struct Transform : IProtobufConvertibleObject<Protobuf.Transform>, IEquatable<Transform>
    {
        public vec3 Position;

        public quat Rotation;

        public vec3 Scale;

        public Transform(vec3 position, quat rotation, vec3 scale)
        {
            this.Position = position;
            this.Rotation = rotation;
            this.Scale = scale;
        }

        public Matrix4x4 GetLocalToWorld()
        {
            // Matrix4x4.TRS applies scale, then rotation, then translation.
            return Matrix4x4.TRS(Position, Rotation, Scale);
        }

        /// <summary>
        /// Zero position, identity rotation and unit scale, so GetLocalToWorld yields the identity
        /// matrix.
        /// </summary>
        public static readonly Transform identity = new Transform()
        {
            Position = vec3.zero,
            Rotation = quat.identity,
            Scale = vec3.one,
        };

        public Protobuf.Transform ToProtobuf()
        {
            return new Protobuf.Transform()
            {
                Position = Position.ToVRoid(),
                Rotation = Rotation.ToVRoid(),
                Scale = Scale.ToVRoid(),
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Transform serialized)
        {
            Position = serialized.Position.ToUnity();
            Rotation = serialized.Rotation.ToUnity();
            Scale = serialized.Scale.ToUnity();
        }

        public bool Equals(Transform other)
        {
            // Position and scale compare squared distance against Mathf.Epsilon, so they must
            // match almost exactly, while rotations pass when their dot product is within 0.0001
            // of 1; a quaternion and its negation give a dot of -1 and so count as unequal.
            return (Position - other.Position).sqrMagnitude < Mathf.Epsilon
                && Mathf.Abs(quat.Dot(Rotation, other.Rotation) - 1) < 0.0001f
                && (Scale - other.Scale).sqrMagnitude < Mathf.Epsilon;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps values that are equal within tolerance hashing alike, since
            // nearby values could not be relied on to share any computed hash.
            return 0;
        }
    }
}
