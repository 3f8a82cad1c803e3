/*
 * Computes an axis-aligned box around a mesh's vertex positions by scanning for the minimum and
 * maximum on each axis.
 */
using UnityEngine;

namespace CyveZo.Common.Algorithm
{
    public static class BoundsRecalculationUtil
    {
        public static Bounds RecalculateBounds<BoneId>(Types.Mesh<BoneId> mesh)
        {
            // An empty mesh gets a tiny box centred on the origin instead of the infinite extremes
            // the scan would leave.
            if (mesh.Vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.one * 0.0001f);

            // For vertices (1,0,0) and (-2,3,0), the box spans (-2,0,0) to (1,3,0).
            float minX = Mathf.Infinity, minY = Mathf.Infinity, minZ = Mathf.Infinity, maxX = -Mathf.Infinity, maxY = -Mathf.Infinity, maxZ = -Mathf.Infinity;
            foreach (Vector3 vertex in mesh.Vertices)
            {
                minX = Mathf.Min(minX, vertex.x);
                minY = Mathf.Min(minY, vertex.y);
                minZ = Mathf.Min(minZ, vertex.z);
                maxX = Mathf.Max(maxX, vertex.x);
                maxY = Mathf.Max(maxY, vertex.y);
                maxZ = Mathf.Max(maxZ, vertex.z);
            }

            Bounds bounds = new Bounds();
            bounds.SetMinMax(new Vector3(minX, minY, minZ), new Vector3(maxX, maxY, maxZ));
            return bounds;
        }
    }
}
