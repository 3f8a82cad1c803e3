/*
 * Holds mesh data as settable arrays: Mesh carries per-vertex attributes, submeshes, skinning data
 * and bounds, and its Recalculate methods replace Normals, Tangents or Bounds with values computed
 * by helper utilities from the current data. MeshFringe holds a narrower set of vertex, skinning,
 * blend-shape and index arrays, typed to a Mesh subclass.
 */
using UnityEngine;
using CyveZo.Common.Algorithm;

namespace CyveZo.Common.Types
{
    public sealed class MeshFringe<DerivedMesh, BoneId> where DerivedMesh : Mesh<BoneId>
    {
        public Vector3[] Vertices { get; set; }
        public BoneWeight[] BoneWeights { get; set; }
        public BlendShape[] BlendShapes { get; set; }
        public MeshFringeVertexIndex[] Indices { get; set; }
        public BoneId[] BoneNames { get; set; }
        public Matrix4x4[] Bindposes { get; set; }

        /// <summary>
        /// Copies only the array references, so the clone and this instance share the same arrays
        /// and element writes through one show in the other.
        /// </summary>
        public MeshFringe<DerivedMesh, BoneId> ShallowClone()
        {
            return new MeshFringe<DerivedMesh, BoneId>()
            {
                Vertices = Vertices,
                BoneWeights = BoneWeights,
                BlendShapes = BlendShapes,
                Indices = Indices,
                BoneNames = BoneNames,
                Bindposes = Bindposes
            };
        }
    }

    public abstract class Mesh<BoneId>
    {
        public Vector3[] Vertices { get; set; }
        public Vector3[] Normals { get; set; }
        public Vector4[] Tangents { get; set; }
        public Color[] Colors { get; set; }
        public Vector2[] UV { get; set; }
        public Vector2[] UV2 { get; set; }
        public Vector2[] UV3 { get; set; }
        public Vector2[] UV4 { get; set; }
        public Vector2[] UV5 { get; set; }
        public Vector2[] UV6 { get; set; }
        public Vector2[] UV7 { get; set; }
        public Vector2[] UV8 { get; set; }
        public BoneWeight[] BoneWeights { get; set; }
        public BlendShape[] BlendShapes { get; set; }
        public Submesh[] Submeshes { get; set; }
        public BoneId[] BoneNames { get; set; }
        public Matrix4x4[] Bindposes { get; set; }

        public Bounds Bounds { get; set; }

        /// <summary>
        /// Each Recalculate method assigns its property whatever the helper returns, replacing the
        /// previous array or value.
        /// </summary>
        public void RecalculateNormals()
        {
            Normals = NormalRecalculationUtil.RecalculateNormals(this, null);
        }

        public void RecalculateTangents()
        {
            Tangents = TangentRecalculationUtil.RecalculateTangents(this);
        }

        public void RecalculateBounds()
        {
            Bounds = BoundsRecalculationUtil.RecalculateBounds(this);
        }
    }
}
