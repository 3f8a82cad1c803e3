// Stand-in for PolyFew's runtime mesh reduction: meshes are collected as the library does, and simplification leaves them unchanged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PolyFewRuntime
{
    public static class PolyfewRuntime
    {
        public class MeshRendererPair
        {
            public bool attachedToMeshFilter;
            public Mesh mesh;
            public MeshRendererPair(bool attachedToMeshFilter, Mesh mesh) { this.attachedToMeshFilter = attachedToMeshFilter; this.mesh = mesh; }
        }

        public class ObjectMeshPairs : Dictionary<GameObject, MeshRendererPair> { }

        public struct PreservationSphere
        {
            public Vector3 worldPosition;
            public float diameter, preservationStrength;
            public PreservationSphere(Vector3 worldPosition, float diameter, float preservationStrength)
            {
                this.worldPosition = worldPosition;
                this.diameter = diameter;
                this.preservationStrength = preservationStrength;
            }
        }

        public class SimplificationOptions
        {
            public float simplificationStrength;
            public bool enableSmartlinking = true, preserveBorderEdges, preserveUVSeamEdges, preserveUVFoldoverEdges,
                recalculateNormals, recalculateTangents, regardPreservationSpheres;
            public List<PreservationSphere> preservationSpheres = new List<PreservationSphere>();
        }

        /// <summary>The mesh of every mesh filter and skinned renderer under go (inactive ones too when asked).</summary>
        public static ObjectMeshPairs GetObjectMeshPairs(GameObject go, bool includeInactive)
        {
            var pairs = new ObjectMeshPairs();
            foreach (var filter in go.GetComponentsInChildren<MeshFilter>(includeInactive))
                if (filter.sharedMesh != null) pairs[filter.gameObject] = new MeshRendererPair(true, filter.sharedMesh);
            foreach (var smr in go.GetComponentsInChildren<SkinnedMeshRenderer>(includeInactive))
                if (smr.sharedMesh != null) pairs[smr.gameObject] = new MeshRendererPair(false, smr.sharedMesh);
            return pairs;
        }

        /// <summary>
        /// Leaves every mesh as it is (no reduction is done here, so no mesh issue is reported) and
        /// returns the triangle count of the pairs, or -1 when there is nothing to simplify.
        /// </summary>
        public static int SimplifyObjectDeep(ObjectMeshPairs objectMeshPairs, SimplificationOptions simplificationOptions, Action<GameObject, MeshRendererPair> onMeshIssueDetected)
        {
            if (objectMeshPairs == null || objectMeshPairs.Count == 0) return -1;
            return objectMeshPairs.Values.Sum(p => p.mesh.triangles.Length / 3);
        }
    }
}
