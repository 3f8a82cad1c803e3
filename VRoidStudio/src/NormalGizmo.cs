/*
 * Editor debug aid that draws each vertex normal of this object's mesh as a blue line of the given
 * length.
 */
using UnityEngine;

namespace VRoidStudio
{
    internal class NormalGizmo : MonoBehaviour
    {
        [SerializeField] float length = 0.01f;
        [SerializeField] Mesh mesh;

        void Start()
        {
            // Replaces the serialized mesh with the MeshFilter's shared mesh once play starts.
            mesh = GetComponent<MeshFilter>().sharedMesh;
        }

        void OnDrawGizmos()
        {
            Gizmos.color = Color.blue;
            for (int i = 0; i < mesh.vertices.Length; ++i)
            {
                // Vertices are offset by the transform's position only, so rotation and scale are
                // not applied.
                var pos = transform.position + mesh.vertices[i];
                Gizmos.DrawLine(pos, pos + length * mesh.normals[i]);
            }
        }
    }
}
