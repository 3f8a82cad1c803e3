/*
 * Converts whole sequences of Unity vectors, colours, bone weights and matrices into arrays of the
 * matching Protobuf messages, and back again, with one overload per element type in each
 * direction. Each overload first checks for a null sequence. It then passes every element to the
 * single-value converter of the same name in SerializableTypeConversionUtil and collects the
 * results with ToArray. The output keeps the input order, so parallel arrays such as bone weights
 * and bindposes stay paired. No state is shared between calls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyveZo.Common.Types.Serializable
{
    /// <summary>
    /// Each overload maps a null sequence to null rather than an empty array, so callers can tell a
    /// missing field from an empty one.
    /// </summary>
    public static class SerializableArrayConversionUtil
    {
        /// <summary>
        /// Every element is converted by the matching SerializableTypeConversionUtil method and the
        /// result is materialized at once.
        /// </summary>
        public static Protobuf.Vector2[] ToVRoid(this IEnumerable<Vector2> x)
        {
            if (x == null)
            {
                return null;
            }
            // An empty sequence gives an empty array, not null; for example, an empty
            // List<Vector2> becomes a Protobuf.Vector2 array of length 0.
            return x.Select(y => SerializableTypeConversionUtil.ToVRoid(y)).ToArray();
        }
        
        public static Protobuf.Vector3[] ToVRoid(this IEnumerable<Vector3> x)
        {
            if (x == null)
            {
                return null;
            }
            return x.Select(y => SerializableTypeConversionUtil.ToVRoid(y)).ToArray();
        }
        
        public static Protobuf.Vector4[] ToVRoid(this IEnumerable<Vector4> x)
        {
            if (x == null)
            {
                return null;
            }
            return x.Select(y => SerializableTypeConversionUtil.ToVRoid(y)).ToArray();
        }
        
        public static Protobuf.BoneWeight[] ToVRoid(this IEnumerable<BoneWeight> x)
        {
            if (x == null)
            {
                return null;
            }
            // Bone indices pass through unchanged, so they only make sense against the bindpose
            // and bone-name arrays they were built with.
            return x.Select(y => SerializableTypeConversionUtil.ToVRoid(y)).ToArray();
        }
        
        public static Protobuf.Color[] ToVRoid(this IEnumerable<Color> x)
        {
            if (x == null)
            {
                return null;
            }
            return x.Select(y => SerializableTypeConversionUtil.ToVRoid(y)).ToArray();
        }
        
        public static Protobuf.Matrix4x4[] ToVRoid(this IEnumerable<Matrix4x4> x)
        {
            if (x == null)
            {
                return null;
            }
            // Element i of the result is matrix i of the input, which keeps each bindpose aligned
            // with the bone index that the weights use.
            return x.Select(y => SerializableTypeConversionUtil.ToVRoid(y)).ToArray();
        }
        
        /// <summary>
        /// The reverse overloads follow the same null rule, so a round trip keeps null as null.
        /// </summary>
        public static Vector2[] ToUnity(this IEnumerable<Protobuf.Vector2> x)
        {
            if (x == null)
            {
                return null;
            }
            // A null element in the sequence throws NullReferenceException, because the element
            // converter reads the message's fields directly.
            return x.Select(y => SerializableTypeConversionUtil.ToUnity(y)).ToArray();
        }
        
        public static Vector3[] ToUnity(this IEnumerable<Protobuf.Vector3> x)
        {
            if (x == null)
            {
                return null;
            }
            return x.Select(y => SerializableTypeConversionUtil.ToUnity(y)).ToArray();
        }
        
        public static Vector4[] ToUnity(this IEnumerable<Protobuf.Vector4> x)
        {
            if (x == null)
            {
                return null;
            }
            return x.Select(y => SerializableTypeConversionUtil.ToUnity(y)).ToArray();
        }
        
        public static BoneWeight[] ToUnity(this IEnumerable<Protobuf.BoneWeight> x)
        {
            if (x == null)
            {
                return null;
            }
            // Weights come back with all four index and weight slots as stored, with no compacting
            // or renormalizing.
            return x.Select(y => SerializableTypeConversionUtil.ToUnity(y)).ToArray();
        }
        
        public static Color[] ToUnity(this IEnumerable<Protobuf.Color> x)
        {
            if (x == null)
            {
                return null;
            }
            // Channels are copied into the Color fields without clamping in this path, so values
            // outside 0 to 1 survive the round trip.
            return x.Select(y => SerializableTypeConversionUtil.ToUnity(y)).ToArray();
        }
        
        public static Matrix4x4[] ToUnity(this IEnumerable<Protobuf.Matrix4x4> x)
        {
            if (x == null)
            {
                return null;
            }
            return x.Select(y => SerializableTypeConversionUtil.ToUnity(y)).ToArray();
        }
    }
}
