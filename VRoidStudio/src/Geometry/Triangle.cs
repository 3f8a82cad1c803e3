/*
 * Intersects a ray with the triangle's plane, then tests the point against the three edges.
 */
using UnityEngine;

namespace VRoidStudio.Geometry
{
    class Triangle
    {
        public Vertex V0 { get; }
        public Vertex V1 { get; }
        public Vertex V2 { get; }

        public Triangle(Vertex v0, Vertex v1, Vertex v2)
        {
            V0 = v0;
            V1 = v1;
            V2 = v2;
        }

        public bool Raycast(Ray ray, out Vector3 point, out float a, out float b, out float c)
        {
            point = new Vector3();
            a = b = c = 0;

            // N is the unnormalised normal and d the offset, so plane points X satisfy Dot(N, X) +
            // d = 0.
            Vector3 N = Vector3.Cross(V1.Position - V0.Position, V2.Position - V0.Position);
            float d = -Vector3.Dot(N, V0.Position);
            float NdotR = Vector3.Dot(ray.direction, N);

            // A ray almost parallel to the plane is treated as a miss.
            if (Mathf.Abs(NdotR) < 0.000001)
                return false;

            float t = -(Vector3.Dot(ray.origin, N) + d) / NdotR;
            Vector3 M = ray.origin + t * ray.direction;

            // Each s is a signed volume from the ray origin, M and one edge; they share a sign
            // only when M is inside, and are proportional to the barycentric weights of V0, V1 and
            // V2.
            float s0 = Vector3.Dot(M - ray.origin, Vector3.Cross(V2.Position - ray.origin, V1.Position - ray.origin));

            float s1 = Vector3.Dot(M - ray.origin, Vector3.Cross(V0.Position - ray.origin, V2.Position - ray.origin));

            float s2 = Vector3.Dot(M - ray.origin, Vector3.Cross(V1.Position - ray.origin, V0.Position - ray.origin));

            if ((s0 >= 0 && s1 >= 0 && s2 >= 0) || (s0 <= 0 && s1 <= 0 && s2 <= 0))
            {
                point = M;
                a = s0;
                b = s1;
                c = s2;
                return true;
            }

            return false;
        }
    }
}
