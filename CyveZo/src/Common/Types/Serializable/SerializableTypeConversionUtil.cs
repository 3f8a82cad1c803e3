/*
 * Extension methods that convert Unity value types to and from their Protobuf message
 * counterparts, field by field: bone weights, bounds, colors, matrices, quaternions, transforms,
 * 2- to 4-component vectors, mesh topologies and rectangles. Each ToVRoid builds a new message
 * from a Unity value, and the matching ToUnity rebuilds the Unity value, so each pair round-trips
 * the fields it copies. Composite types such as bounds and transforms reuse the vector and
 * quaternion overloads. Values are copied as stored, with no normalization, unit or color-space
 * change.
 */
using UnityEngine;

namespace CyveZo.Common.Types.Serializable
{
    public static class SerializableTypeConversionUtil
    {
        /// <summary>
        /// All four index and weight slots are copied, including zero-weight slots, so unused slots
        /// keep whatever index they held.
        /// </summary>
        public static Protobuf.BoneWeight ToVRoid(this BoneWeight w)
        {
            return new Protobuf.BoneWeight
            {
                BoneIndex0 = w.boneIndex0,
                Weight0 = w.weight0,
                BoneIndex1 = w.boneIndex1,
                Weight1 = w.weight1,
                BoneIndex2 = w.boneIndex2,
                Weight2 = w.weight2,
                BoneIndex3 = w.boneIndex3,
                Weight3 = w.weight3,
            };
        }

        /// <summary>
        /// BoneWeight is a struct, so the initializer starts from all-zero fields and then sets all
        /// eight of them.
        /// </summary>
        public static BoneWeight ToUnity(this Protobuf.BoneWeight w)
        {
            return new BoneWeight
            {
                boneIndex0 = w.BoneIndex0,
                weight0 = w.Weight0,
                boneIndex1 = w.BoneIndex1,
                weight1 = w.Weight1,
                boneIndex2 = w.BoneIndex2,
                weight2 = w.Weight2,
                boneIndex3 = w.BoneIndex3,
                weight3 = w.Weight3,
            };
        }
        
        /// <summary>
        /// Only center and size are stored. Unity derives extents from size (half of it), so
        /// nothing more is needed to rebuild the box.
        /// </summary>
        public static Protobuf.Bounds ToVRoid(this Bounds b)
        {
            return new Protobuf.Bounds
            {
                Center = ToVRoid(b.center),
                Size = ToVRoid(b.size)
            };
        }

        public static Bounds ToUnity(this Protobuf.Bounds b)
        {
            return new Bounds
            {
                center = ToUnity(b.Center),
                size = ToUnity(b.Size),
            };
        }
        
        public static Protobuf.Color ToVRoid(this Color c)
        {
            return new Protobuf.Color
            {
                R = c.r,
                G = c.g,
                B = c.b,
                A = c.a
            };
        }

        public static Color ToUnity(this Protobuf.Color c)
        {
            return new Color
            {
                r = c.R,
                g = c.G,
                b = c.B,
                a = c.A
            };
        }

        /// <summary>
        /// Each element mNM maps to MNM, with row N and column M, so a round trip keeps every
        /// element in place.
        /// </summary>
        public static Protobuf.Matrix4x4 ToVRoid(this Matrix4x4 m)
        {
            return new Protobuf.Matrix4x4
            {
                M00 = m.m00, M10 = m.m10, M20 = m.m20, M30 = m.m30,
                M01 = m.m01, M11 = m.m11, M21 = m.m21, M31 = m.m31,
                M02 = m.m02, M12 = m.m12, M22 = m.m22, M32 = m.m32,
                M03 = m.m03, M13 = m.m13, M23 = m.m23, M33 = m.m33
            };
        }
        
        public static UnityEngine.Matrix4x4 ToUnity(this Protobuf.Matrix4x4 m)
        {
            return new Matrix4x4
            {
                m00 = m.M00, m10 = m.M10, m20 = m.M20, m30 = m.M30,
                m01 = m.M01, m11 = m.M11, m21 = m.M21, m31 = m.M31,
                m02 = m.M02, m12 = m.M12, m22 = m.M22, m32 = m.M32,
                m03 = m.M03, m13 = m.M13, m23 = m.M23, m33 = m.M33
            };
        }
        
        public static Protobuf.Quaternion ToVRoid(this Quaternion q)
        {
            return new Protobuf.Quaternion
            {
                X = q.x,
                Y = q.y,
                Z = q.z,
                W = q.w,
            };
        }

        public static Quaternion ToUnity(this Protobuf.Quaternion q)
        {
            // The four components are passed through without normalization, so a non-unit
            // quaternion stays non-unit after conversion.
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }

        /// <summary>
        /// Uses local position, rotation and scale, so the message describes the transform relative
        /// to its parent only.
        /// </summary>
        public static Protobuf.Transform ToVRoid(this UnityEngine.Transform t)
        {
            return new Protobuf.Transform
            {
                Position = ToVRoid(t.localPosition),
                Rotation = ToVRoid(t.localRotation),
                Scale = ToVRoid(t.localScale),
            };
        }
        
        /// <summary>
        /// Writes into an existing Transform in place. It is not an extension method, so it is
        /// called as SetToUnity(message, transform).
        /// </summary>
        public static void SetToUnity(Protobuf.Transform vroidTransform, UnityEngine.Transform unityTransform)
        {
            unityTransform.localPosition = ToUnity(vroidTransform.Position);
            unityTransform.localRotation = ToUnity(vroidTransform.Rotation);
            unityTransform.localScale = ToUnity(vroidTransform.Scale);
        }

        public static Protobuf.Vector2 ToVRoid(this Vector2 v)
        {
            return new Protobuf.Vector2
            {
                X = v.x,
                Y = v.y
            };
        }

        public static Vector2 ToUnity(this Protobuf.Vector2 v)
        {
            return new Vector2(v.X, v.Y);
        }

        public static Protobuf.Vector3 ToVRoid(this Vector3 v)
        {
            return new Protobuf.Vector3
            {
                X = v.x,
                Y = v.y,
                Z = v.z
            };
        }

        public static Vector3 ToUnity(this Protobuf.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }

        public static Protobuf.Vector4 ToVRoid(this Vector4 v)
        {
            return new Protobuf.Vector4
            {
                X = v.x,
                Y = v.y,
                Z = v.z,
                W = v.w
            };
        }

        public static Vector4 ToUnity(this Protobuf.Vector4 v)
        {
            return new Vector4(v.X, v.Y, v.Z, v.W);
        }
        
        public static Protobuf.MeshTopology ToVRoid(this MeshTopology meshTopology)
        {
            // Only triangle topology has a message value here. Lines, line strips, points and
            // quads throw InvalidCastException, so a mesh whose submeshes use another topology
            // cannot be serialized through this method.
            if (meshTopology == MeshTopology.Triangles)
            {
                return Protobuf.MeshTopology.Triangles;
            }
            else
            {
                throw new System.InvalidCastException($"Cannot cast meshTopology: {meshTopology}");
            }
        }
        
        public static MeshTopology ToUnity(this Protobuf.MeshTopology meshTopology)
        {
            // Any other message value also throws, so this pair accepts triangles in both
            // directions and nothing else.
            if (meshTopology == Protobuf.MeshTopology.Triangles)
            {
                return MeshTopology.Triangles;
            }
            else
            {
                throw new System.InvalidCastException($"Cannot cast meshTopology: {meshTopology}");
            }
        }
        
        /// <summary>
        /// Copied as x, y, width and height, which matches the four-argument Rect constructor used
        /// by ToUnity.
        /// </summary>
        public static Protobuf.Rect ToVRoid(this Rect rect)
        {
            return new Protobuf.Rect
            {
                X = rect.x,
                Y = rect.y,
                Width = rect.width,
                Height = rect.height
            };
        }

        public static Rect ToUnity(this Protobuf.Rect rect)
        {
            return new Rect(rect.X, rect.Y, rect.Width, rect.Height);
        }
    }
}
