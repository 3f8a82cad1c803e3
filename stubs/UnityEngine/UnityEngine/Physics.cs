// Stand-in for the Unity engine's colliders and ray casts: spheres and meshes are hit for real, nothing else is simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Vector2 textureCoord { get; set; }
        public int triangleIndex { get; set; }
        public Collider collider { get; internal set; }
        /// <summary>
        /// Unity gives the attached Rigidbody's transform when the hit collider has one and the
        /// collider's transform otherwise; this stub always gives the collider's transform.
        /// </summary>
        public Transform transform => collider != null ? collider.transform : null;
    }

    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public abstract Bounds bounds { get; }
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (!enabled || gameObject == null || !gameObject.activeInHierarchy || !Hit(ray.origin, ray.direction.normalized, maxDistance, out hitInfo)) return false;
            hitInfo.collider = this;
            return true;
        }
        internal abstract bool Hit(Vector3 origin, Vector3 dir, float maxDistance, out RaycastHit hit);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        float WorldRadius { get { var s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * (2 * WorldRadius));
        internal override bool Hit(Vector3 origin, Vector3 dir, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            Vector3 c = transform.TransformPoint(center), oc = origin - c;
            float r = WorldRadius, b = Vector3.Dot(oc, dir), disc = b * b - (Vector3.Dot(oc, oc) - r * r);
            if (disc < 0) return false;
            float t = -b - Mathf.Sqrt(disc);
            if (t < 0 || t > maxDistance) return false;
            var p = origin + dir * t;
            hit = new RaycastHit { point = p, distance = t, normal = (p - c).normalized, triangleIndex = -1 };
            return true;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public override Bounds bounds
        {
            get
            {
                var m = transform.localToWorldMatrix;
                var vs = sharedMesh?.vertices ?? new Vector3[0];
                if (vs.Length == 0) return new Bounds(transform.position, Vector3.zero);
                var b = new Bounds(m.MultiplyPoint3x4(vs[0]), Vector3.zero);
                foreach (var v in vs) b.Encapsulate(m.MultiplyPoint3x4(v));
                return b;
            }
        }
        // Triangles face one way, as in Unity: a ray hits only a front face.
        internal override bool Hit(Vector3 origin, Vector3 dir, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            if (sharedMesh == null) return false;
            var m = transform.localToWorldMatrix;
            var vs = sharedMesh.vertices.Select(v => m.MultiplyPoint3x4(v)).ToArray();
            var uv = sharedMesh.uv;
            var tris = sharedMesh.triangles;
            bool found = false;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                Vector3 a = vs[tris[i]], e1 = vs[tris[i + 1]] - a, e2 = vs[tris[i + 2]] - a, n = Vector3.Cross(e1, e2);
                if (Vector3.Dot(n, dir) >= 0) continue;
                var pv = Vector3.Cross(dir, e2);
                float det = Vector3.Dot(e1, pv), inv = 1f / det;
                var tv = origin - a;
                float u = Vector3.Dot(tv, pv) * inv;
                if (u < 0 || u > 1) continue;
                var qv = Vector3.Cross(tv, e1);
                float v = Vector3.Dot(dir, qv) * inv, t = Vector3.Dot(e2, qv) * inv;
                if (v < 0 || u + v > 1 || t < 0 || t > maxDistance || found && t >= hit.distance) continue;
                found = true;
                hit = new RaycastHit { point = origin + dir * t, distance = t, normal = n.normalized, triangleIndex = i / 3 };
                if (uv.Length == vs.Length) hit.textureCoord = uv[tris[i]] * (1 - u - v) + uv[tris[i + 1]] * u + uv[tris[i + 2]] * v;
            }
            return found;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (var go in GameObject.all.ToArray())
                if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                    foreach (var c in go.GetComponents<Collider>())
                        if (c.Raycast(ray, out var hit, maxDistance)) hits.Add(hit);
            return hits.ToArray();
        }
    }
}
