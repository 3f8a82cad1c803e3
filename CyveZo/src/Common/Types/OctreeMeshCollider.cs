/*
 * Answers ray queries against a triangle mesh by adding each complete index triple of each submesh
 * to an octree once, at construction, and then walking that tree for each ray. Each octree
 * triangle stores only its submesh and index-buffer offset, so RaycastAux reads the corner
 * positions back from the mesh. It prunes nodes with a ray–box test, runs a ray–triangle test on
 * each stored triangle and keeps the nearest hit. Raycast then turns the winning hit into a point
 * and interpolates the vertex normal and UV with barycentric weights from ToBarycentric.
 */
using System;
using UnityEngine;

namespace CyveZo.Common.Types
{
    public sealed class OctreeMeshCollider<BoneId> : ICollider
    {
        /// <summary>
        /// Level count passed to the Octree constructor; RaycastAux reads the tree's own
        /// maxLevelCount when deciding whether to descend further.
        /// </summary>
        private const int maxLevelCount = 5;

        private readonly Octree octree;
        private readonly Mesh<BoneId> mesh;

        public OctreeMeshCollider(Mesh<BoneId> mesh)
        {
            if (mesh == null) throw new ArgumentNullException("mesh");

            var treeBounds = mesh.Bounds;
            // Unity's Bounds keeps its centre when size changes, so the box grows by 10% about the
            // mesh centre. For example, a mesh 2 units wide gets a 2.2-unit box reaching 0.1 past
            // each face.
            treeBounds.size *= 1.1f;

            this.mesh = mesh;
            octree = new Octree(treeBounds, maxLevelCount);

            var verts = mesh.Vertices;
            for (int submeshIndex = 0; submeshIndex < mesh.Submeshes.Length; submeshIndex++)
            {
                var ibo = mesh.Submeshes[submeshIndex].Indices;
                // Steps one triangle (three indices) at a time, and the + 2 guard drops a trailing
                // partial triple; for example, a 7-index buffer yields bases 0 and 3 only.
                for (int iboIndexBase = 0; iboIndexBase + 2 < ibo.Length; iboIndexBase += 3)
                {
                    int vboIndex0 = ibo[iboIndexBase];
                    int vboIndex1 = ibo[iboIndexBase + 1];
                    int vboIndex2 = ibo[iboIndexBase + 2];

                    var v0 = verts[vboIndex0];
                    var v1 = verts[vboIndex1];
                    var v2 = verts[vboIndex2];

                    // Only where the indices live is recorded. RaycastAux re-reads ibo and verts
                    // from the mesh with these two values, so the submesh index buffers must keep
                    // this layout while the collider is used.
                    var triangle = new Octree.Triangle
                    {
                        submeshIndex = submeshIndex,
                        iboIndexBase = iboIndexBase,
                    };

                    octree.AddTriangle(ref triangle, ref v0, ref v1, ref v2);
                }
            }
        }

        public bool Raycast(
            Vector3 origin,
            Vector3 direction,
            out Vector3 position,
            out Vector3 normal,
            out Vector2 uv,
            float maxDistance
        )
        {
            // Normalising makes the t returned by IntersectRayTriangle a world-space distance,
            // which is what allows the comparison with maxDistance and the position computed from
            // hitT.
            direction = direction.normalized;

            var verts = mesh.Vertices;
            var normals = mesh.Normals;
            var uvs = mesh.UV;
            var _ = mesh.Submeshes;

            // Infinity means no hit yet, so any first intersection wins; a hitIndex0 of -1 is the
            // miss marker tested below.
            float hitT = float.PositiveInfinity;
            int hitIndex0 = -1;
            int hitIndex1 = -1;
            int hitIndex2 = -1;

            // Starts at the root node (mo 0, level 0) with the tree's bounds; the recursion
            // narrows hitT and the three vertex indices in place.
            RaycastAux(origin, direction, 0, octree.bounds, 0, ref hitT, ref hitIndex0, ref hitIndex1, ref hitIndex2);

            // The out parameters get defaults before the miss test because C# requires them on
            // every return path. Vector3.right is also the normal that is kept when the mesh has
            // no normals.
            position = Vector3.zero;
            normal = Vector3.right;
            uv = Vector2.zero;

            // The distance limit is applied only to the nearest hit, after the whole tree has been
            // searched, so nodes beyond maxDistance are still visited.
            if (hitIndex0 < 0 || maxDistance < hitT)
                return false;

            position = origin + hitT * direction;

            Vector3 barycentric;
            var v0 = verts[hitIndex0];
            var v1 = verts[hitIndex1];
            var v2 = verts[hitIndex2];
            // The point lies on the winning triangle, so the unsigned area weights from
            // ToBarycentric are non-negative and sum to 1.
            ToBarycentric(position, v0, v1, v2, out barycentric);

            if (normals != null && normals.Length > 0)
            {
                var n0 = normals[hitIndex0];
                var n1 = normals[hitIndex1];
                var n2 = normals[hitIndex2];

                // The result is renormalised because a weighted mix of unit normals is shorter
                // than unit length whenever the corner normals differ.
                normal = (n0 * barycentric.x + n1 * barycentric.y + n2 * barycentric.z).normalized;
            }

            if (uvs != null && uvs.Length > 0)
            {
                var uv0 = uvs[hitIndex0];
                var uv1 = uvs[hitIndex1];
                var uv2 = uvs[hitIndex2];

                uv = uv0 * barycentric.x + uv1 * barycentric.y + uv2 * barycentric.z;
            }

            return true;
        }

        /// <summary>
        /// Depth-first walk that tests this node's own triangles and then recurses into all eight
        /// children. A triangle stored at any level is therefore found as long as every ancestor
        /// node is entered.
        /// </summary>
        private void RaycastAux(
            Vector3 origin, Vector3 dir, int mo, Bounds bounds, int level,
            ref float hitT, ref int hitIndex0, ref int hitIndex1, ref int hitIndex2
        )
        {
            var node = octree.Get(level, mo);
            // An empty node ends the walk here, so its children are not visited either.
            if (node.numEntries == 0)
            {
                return;
            }
            // This box test has no distance limit; it only tells whether the half-line ever enters
            // this node's box.
            if (!IntersectRayAABB(ref bounds, ref origin, ref dir))
            {
                return;
            }

            var ibos = mesh.Submeshes;
            var verts = mesh.Vertices;

            foreach (var tri in node.triangles)
            {
                var ibo = ibos[tri.submeshIndex].Indices;

                int vboIndex0 = ibo[tri.iboIndexBase];
                int vboIndex1 = ibo[tri.iboIndexBase + 1];
                int vboIndex2 = ibo[tri.iboIndexBase + 2];

                var v0 = verts[vboIndex0];
                var v1 = verts[vboIndex1];
                var v2 = verts[vboIndex2];

                float t;
                bool hit = IntersectRayTriangle(ref origin, ref dir, ref v0, ref v1, ref v2, out t);
                // The strict < keeps the first-found triangle when two hits share the same t.
                if (hit && t < hitT)
                {
                    hitT = t;
                    hitIndex0 = vboIndex0;
                    hitIndex1 = vboIndex1;
                    hitIndex2 = vboIndex2;
                }
            }

            // Children are only visited below maxLevelCount; for example, with 5 levels a node at
            // level 4 is treated as a leaf.
            if (level + 1 >= octree.maxLevelCount)
            {
                return;
            }

            for (int i = 0; i < 8; i++)
            {
                var childBounds = new Bounds();

                // Bit 0 of i picks the upper half in x, bit 1 in y and bit 2 in z. For example, i
                // = 5 gives ix 1, iy 0, iz 1, so the child's min corner is bounds.min + (h.x, 0,
                // h.z).
                int ix = (i & 1) >> 0;
                int iy = (i & 2) >> 1;
                int iz = (i & 4) >> 2;
                var h = bounds.size * 0.5f;
                float minx = bounds.min.x + (h.x * ix);
                float miny = bounds.min.y + (h.y * iy);
                float minz = bounds.min.z + (h.z * iz);

                var min = new Vector3(minx, miny, minz);
                var max = min + h;
                childBounds.SetMinMax(min, max);

                // A child id appends the three octant bits to the parent id; for example, mo 2
                // with i 5 gives (2 << 3) + 5 = 21.
                int childMo = (mo << 3) + i;
                int childLevel = level + 1;
                RaycastAux(origin, dir, childMo, childBounds, childLevel, ref hitT, ref hitIndex0, ref hitIndex1, ref hitIndex2);
            }
        }

        /// <summary>
        /// 三角形 (v0,v1,v2) 上の点 p の、各頂点に対する重心座標
        /// p = barycentric.x * v0 + barycentric.y * v1 + barycentric.z * v2
        /// </summary>
        private static bool ToBarycentric(Vector3 p, Vector3 v0, Vector3 v1, Vector3 v2, out Vector3 barycentric)
        {
            // Each weight is twice the area of the sub-triangle opposite its vertex, so a0 is
            // built from v1, v2 and p. For p = v0, a1 and a2 are zero and the result is (1, 0, 0).
            // Because magnitudes are unsigned, the weights only describe points inside or on the
            // triangle.
            var a0 = Vector3.Cross(v2 - v1, p - v1).magnitude;
            var a1 = Vector3.Cross(v0 - v2, p - v2).magnitude;
            var a2 = Vector3.Cross(v1 - v0, p - v0).magnitude;
            var sum = a0 + a1 + a2;
            // A degenerate triangle, where every area is near zero, puts the whole weight on v0
            // and returns false.
            if (Mathf.Approximately(sum, 0))
            {
                barycentric = new Vector3(1, 0, 0);
                return false;
            }
            barycentric = new Vector3(a0, a1, a2) / sum;
            return true;
        }

        /// <summary>
        /// Same formula as Vector3.Dot, with both operands taken by ref.
        /// </summary>
        private static float Dot(ref Vector3 lhs, ref Vector3 rhs)
        {
            return lhs.x * rhs.x + lhs.y * rhs.y + lhs.z * rhs.z;
        }

        /// <summary>
        /// Same component formulas as Vector3.Cross, with both operands taken by ref.
        /// </summary>
        private static Vector3 Cross(ref Vector3 lhs, ref Vector3 rhs)
        {
            float x = lhs.y * rhs.z - lhs.z * rhs.y;
            float y = lhs.z * rhs.x - lhs.x * rhs.z;
            float z = lhs.x * rhs.y - lhs.y * rhs.x;
            return new Vector3(x, y, z);
        }

        private static bool IntersectRayTriangle(
            ref Vector3 origin,
            ref Vector3 direction,
            ref Vector3 v0,
            ref Vector3 v1,
            ref Vector3 v2,
            out float t
        )
        {
            // Solves origin + t·dir = v0 + u·e1 + v·e2 with scalar triple products; det is zero
            // when the ray runs parallel to the triangle's plane.
            var e1 = v1 - v0;
            var e2 = v2 - v0;
            var p = Cross(ref direction, ref e2);
            float det = Dot(ref e1, ref p);
            // Mathf.Epsilon is the smallest positive float, so this only rejects rays that are
            // exactly or almost exactly parallel.
            if (det > -Mathf.Epsilon && det < Mathf.Epsilon)
            {
                t = -1;
                return false;
            }

            det = 1.0f / det;
            var s = origin - v0;
            float u = det * Dot(ref s, ref p);
            // u and v are the weights of v1 and v2. The hit is inside only when u ≥ 0, v ≥ 0 and u
            // + v ≤ 1, with edges included.
            if ((u < 0.0) || (u > 1.0))
            {
                t = -1;
                return false;
            }

            var q = Cross(ref s, ref e1);
            float v = det * Dot(ref direction, ref q);
            if ((v < 0.0) || ((u + v) > 1.0))
            {
                t = -1;
                return false;
            }


            t = det * Dot(ref e2, ref q);
            // 始点より手前の交差は無視する
            if (t <= Mathf.Epsilon)
            {
                return false;
            }

            // 背面の判定
            var normal = Cross(ref e1, ref e2);
            // The face normal is e1 × e2, so a triangle only counts when its winding makes that
            // normal point against the ray; a ray reaching it from behind passes through.
            if (Dot(ref normal, ref direction) > 0.0f)
            {
                return false;
            }

            return true;
        }

        private static bool IntersectRayAABB(ref Bounds bounds, ref Vector3 origin, ref Vector3 direction)
        {
            var t = new Vector3();
            var p = new Vector3();
            bool inside = true;
            int[] quadrant = new int[3]; // 0: right, 1: left, 2: inside

            // Find candidate planes.
            for (int i = 0; i < 3; i++)
            {
                // For each axis where the origin lies outside the box's slab, the face the ray
                // would have to cross on that axis is taken as a candidate plane.
                if (origin[i] < bounds.min[i])
                {
                    quadrant[i] = 1;
                    p[i] = bounds.min[i];
                    inside = false;
                }
                else if (origin[i] > bounds.max[i])
                {
                    quadrant[i] = 0;
                    p[i] = bounds.max[i];
                    inside = false;
                }
                else
                {
                    quadrant[i] = 2;
                }
            }

            // Ray origin inside bounding box
            if (inside)
            {
                return true;
            }

            // Calculate T distances to candidate planes
            for (int i = 0; i < 3; i++)
            {
                // An axis already inside its slab, or one the ray runs parallel to, gets t = -1 so
                // that it is never chosen.
                if ((quadrant[i] != 2) && (direction[i] != 0f))
                {
                    t[i] = (p[i] - origin[i]) / direction[i];
                }
                else
                {
                    t[i] = -1f;
                }
            }

            // Get largest of the maximums for final choice of intersection
            int whichPlane = 0;
            // The largest t is where the ray has crossed every candidate plane, so it is the only
            // possible entry point. Example: a box spanning 0..1 on each axis, origin (-1, 0.5,
            // 0.5) and dir (1, 0, 0) give t = (1, -1, -1), so plane x is chosen with entry at t 1.
            for (int i = 1; i < 3; i++)
            {
                if (t[whichPlane] < t[i])
                    whichPlane = i;
            }

            // A negative best t means each outside axis is behind the origin or parallel to the
            // ray, so the ray points away from the box.
            if (t[whichPlane] < 0f)
                return false;

            // Check final candidate actually inside box
            for (int i = 0; i < 3; i++)
            {
                if (whichPlane != i)
                {
                    // At the entry t, the other two coordinates must lie within the box; in the
                    // example, y 0.5 and z 0.5 are inside 0..1, so it reports a hit.
                    var candidate = origin[i] + t[whichPlane] * direction[i];
                    if ((candidate < bounds.min[i]) || (candidate > bounds.max[i]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
