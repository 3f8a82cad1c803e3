/*
 * Raycasts against a Mesh by testing every triangle of every submesh, with no spatial structure.
 * Raycast keeps the nearest front-facing hit within maxDistance, as decided by
 * IntersectRayTriangle. It then weights that triangle's vertex normals and UVs by the hit point's
 * barycentric coordinates from ToBarycentric. The constructor recalculates bounds on the mesh it
 * is given.
 */
using UnityEngine;

namespace CyveZo.Common.Types
{
    public sealed class NaiveMeshCollider<BoneId> : ICollider
    {
        private readonly Mesh<BoneId> mesh;

        public NaiveMeshCollider(Mesh<BoneId> mesh)
        {
            // This changes the caller's mesh, since the collider keeps a reference to that mesh
            // object.
            mesh.RecalculateBounds();
            this.mesh = mesh;
        }

        public bool Raycast(Vector3 origin, Vector3 direction, out Vector3 position, out Vector3 normal, out Vector2 uv, float maxDistance)
        {
            // Normalizing makes the hit parameter a distance, so it can be compared with
            // maxDistance and used to place the hit point.
            direction = direction.normalized;

            var positions = mesh.Vertices;
            var normals = mesh.Normals;
            var uvs = mesh.UV;

            float closestHit = Mathf.Infinity;
            int hitIndex0 = -1;
            int hitIndex1 = -1;
            int hitIndex2 = -1;

            // gather each triangle primitive in the mesh
            foreach (var submesh in mesh.Submeshes)
            {
                var triangles = submesh.Indices;
                // cut the triangles in the selected submesh to THREE and Check if it is intersect
                for (int i = 0; i + 2 < triangles.Length; i += 3)
                {
                    int index0 = triangles[i];
                    int index1 = triangles[i + 1];
                    int index2 = triangles[i + 2];
                    var vertex0 = positions[index0];
                    var vertex1 = positions[index1];
                    var vertex2 = positions[index2];
                    
                    // intersect
                    float hitDistance;
                    if (IntersectRayTriangle(ref origin, ref direction, ref vertex0, ref vertex1, ref vertex2, out hitDistance))
                    {
                        // Strict < keeps the first triangle found when two hits have equal
                        // distance.
                        if (hitDistance < closestHit && hitDistance <= maxDistance)
                        {
                            closestHit = hitDistance;
                            hitIndex0 = index0;
                            hitIndex1 = index1;
                            hitIndex2 = index2;
                        }
                    }
                }
            }

            // Values returned on a miss: zero position and UV, and Vector3.right as normal.
            position = Vector3.zero;
            normal = Vector3.right;
            uv = Vector2.zero;

            if (hitIndex0 < 0)
            {
                return false;
            }
            position = origin + closestHit * direction;
            var vtx0 = positions[hitIndex0];
            var vtx1 = positions[hitIndex1];
            var vtx2 = positions[hitIndex2];
            ToBarycentric(position, vtx0, vtx1, vtx2, out var bc);

            // Normals and UVs are optional; when absent, the default values above are returned
            // along with true.
            if (normals != null && normals.Length > 0)
            {
                normal = (normals[hitIndex0] * bc.x + normals[hitIndex1] * bc.y + normals[hitIndex2] * bc.z).normalized;
            }
            if (uvs != null && uvs.Length > 0)
            {
                uv = uvs[hitIndex0] * bc.x + uvs[hitIndex1] * bc.y + uvs[hitIndex2] * bc.z;
            }

            return true;
        }

        /// <summary>
        /// Each weight is the area of the sub-triangle opposite a vertex over the sum of all three;
        /// e.g. p at v0 gives (1, 0, 0) and p at the centroid gives equal thirds. A near-zero total
        /// falls back to (1, 0, 0) and returns false.
        /// </summary>
        private static bool ToBarycentric(Vector3 p, Vector3 v0, Vector3 v1, Vector3 v2, out Vector3 barycentric)
        {
            float wholeArea = Vector3.Cross(v2 - v1, p - v1).magnitude;
            float area1 = Vector3.Cross(v0 - v2, p - v2).magnitude;
            float area2 = Vector3.Cross(v1 - v0, p - v0).magnitude;
            float whole = wholeArea + area1 + area2;
            if (Mathf.Approximately(whole, 0.0f))
            {
                barycentric = new Vector3(1, 0, 0);
                return false;
            }
            barycentric = new Vector3(wholeArea, area1, area2) / whole;
            return true;
        }
        
        // a static method that checks if a ray is intersecting to the triangles
        private static bool IntersectRayTriangle(
            ref Vector3 origin, ref Vector3 direction,
            ref Vector3 v0, ref Vector3 v1, ref Vector3 v2,
            out float t)
        {
            // Möller–Trumbore test: u and v are the hit's barycentric coordinates along edge1 and
            // edge2, and t is the distance along direction.
            var edge1 = v1 - v0;
            var edge2 = v2 - v0;
            var pvec = Vector3.Cross(direction, edge2);
            var det = Vector3.Dot(edge1, pvec);

            // A determinant near zero means the ray runs parallel to the triangle's plane.
            if (det > -Mathf.Epsilon && det < Mathf.Epsilon)
            {
                t = -1f;
                return false;
            }
            var invDet = 1f / det;
            var tvec = origin - v0;
            var u = invDet * Vector3.Dot(tvec, pvec);
            if (u < 0 || u > 1)
            {
                t = -1f;
                return false;
            }
            var qvec = Vector3.Cross(tvec, edge1);
            var v = invDet * Vector3.Dot(direction, qvec);
            if (v < 0 || u + v > 1)
            {
                t = -1f;
                return false;
            }
            t = invDet * Vector3.Dot(edge2, qvec);
            // Hits at or behind the origin, with t at most Mathf.Epsilon, are rejected.
            if (t <= Mathf.Epsilon)
            {
                return false;
            }

            // Triangles whose face normal edge1 × edge2 points along the ray are skipped, so only
            // faces turned toward the ray origin count.
            if (Vector3.Dot(Vector3.Cross(edge1, edge2), direction) > 0f)
            {
                return false;
            }

            return true;
        }

        // cited: https://answers.unity.com/questions/464103/fastest-ray-aabb-intersection.html
        private static bool IntersectRayAABB(ref Bounds bounds, ref Vector3 origin, ref Vector3 direction)
        {
            // Slab test: on each axis where the origin lies outside the box, take the near face,
            // and use the largest entry distance as the only possible entry point. That point is
            // then checked against the other axes' ranges; an origin inside the box counts as a
            // hit.
            Vector3 candidatePlane = default(Vector3);

            bool isInside = true;
            int[] quadrant = new int[3];
            for (int i = 0; i < 3; i++)
            {
                if (origin[i] < bounds.min[i])
                {
                    quadrant[i] = 1;
                    candidatePlane[i] = bounds.min[i];
                    isInside = false;
                }
                else if (origin[i] > bounds.max[i])
                {
                    quadrant[i] = 0;
                    candidatePlane[i] = bounds.max[i];
                    isInside = false;
                }
                else
                {
                    quadrant[i] = 2;
                }
            }

            if (isInside)
            {
                return true;
            }

            for (int i = 0; i < 3; i++)
            {
                if (quadrant[i] != 2 && direction[i] != 0.0f)
                {
                    var temp = candidatePlane[i];
                    candidatePlane[i] = (temp - origin[i]) / direction[i];
                }
                else
                {
                    candidatePlane[i] = -1.0f;
                }
            }
            int targetPlane = 0;
            for (int i = 1; i < 3; i++)
            {
                if (candidatePlane[targetPlane] < candidatePlane[i])
                {
                    targetPlane = i;
                }
            }

            // A negative largest distance means the box lies behind the ray, or no outside axis
            // has a nonzero direction component.
            if (candidatePlane[targetPlane] < 0.0f)
            {
                return false;
            }

            for (int i = 0; i < 3; i++)
            {
                if (targetPlane == i)
                {
                    continue;
                }
                float temp = origin[i] + candidatePlane[targetPlane] * direction[i];
                if (temp < bounds.min[i] || temp > bounds.max[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
