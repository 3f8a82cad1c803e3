/*
 * Position, four-component log rotation and scale triple that carries no behaviour of its own
 * beyond converting to and from its protobuf message field by field.
 */
using UnityEngine;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using Vector3 = UnityEngine.Vector3;
using Vector4 = UnityEngine.Vector4;


namespace CyveZo.Common.Types
{
    public struct TransformDifference : IProtobufConvertibleObject<Protobuf.TransformDifference>
    {
        public Vector3 Position;

        /// <summary>
        /// Stored and serialized as a plain four-component vector; no log or exponential conversion
        /// happens here, so producing and reading it is left to callers.
        /// </summary>
        public Vector4 LogRotation;

        public Vector3 Scale;

        public TransformDifference(Vector3 position, Vector4 logRotation, Vector3 scale)
        {
            this.Position = position;
            this.LogRotation = logRotation;
            this.Scale = scale;
        }

        public Protobuf.TransformDifference ToProtobuf()
        {
            return new Protobuf.TransformDifference()
            {
                Position = Position.ToVRoid(),
                LogRotation = LogRotation.ToVRoid(),
                Scale = Scale.ToVRoid(),
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.TransformDifference serialized)
        {
            // All three fields are overwritten and schemaVersion is ignored; as this is a struct,
            // calling it on a copy changes only that copy.
            Position = serialized.Position.ToUnity();
            LogRotation = serialized.LogRotation.ToUnity();
            Scale = serialized.Scale.ToUnity();
        }
    }
}
