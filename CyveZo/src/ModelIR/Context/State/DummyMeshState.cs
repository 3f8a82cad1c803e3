/*
 * A mesh state with no geometry: GetMesh returns a ResolvedMesh whose arrays are all empty and
 * whose bounds are default, while CacheId stays null and Revision stays 0.
 */
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.ModelIR.Context.State
{
    public sealed class DummyMeshState : IMeshState
    {
        public ResolvedMesh GetMesh()
        {
            return _mesh;
        }

        public string CacheId { get; }

        public long Revision { get; }

        /// <summary>
        /// Built once per instance and returned by every GetMesh call, so all callers share the
        /// same object and its arrays.
        /// </summary>
        private readonly ResolvedMesh _mesh = new ResolvedMesh
        {
            Vertices = new Vector3[0],
            Normals = new Vector3[0],
            Tangents = new Vector4[0],
            Colors = new Color[0],
            UV = new Vector2[0],
            UV2 = new Vector2[0],
            UV3 = new Vector2[0],
            UV4 = new Vector2[0],
            UV5 = new Vector2[0],
            UV6 = new Vector2[0],
            UV7 = new Vector2[0],
            UV8 = new Vector2[0],
            BoneWeights = new BoneWeight[0],
            BlendShapes = new BlendShape[0],
            Submeshes = new Submesh[0],
            BoneNames = new ResolvedBoneId[0],
            Bindposes = new Matrix4x4[0],
            Bounds = new Bounds()
        };
    }
}
