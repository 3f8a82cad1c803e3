/*
 * A Face is a polygon stored as a loop of half-edges linked by Next. Prepare caches its vertices
 * and a fan of triangles; Raycast and GetTriangleVerticesClockwise read only those caches, so
 * Prepare must run first and again after the loop changes. FaceHandle pairs a Face with a Mesh.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VRoidStudio.Geometry
{
    class FaceHandle
    {
        Mesh mesh;
        public Face Face { get; }

        public FaceHandle(Mesh mesh, Face face)
        {
            this.mesh = mesh;
            Face = face;
        }
    }

    class Face
    {
        Vertex[] vertices;

        Triangle[] triangles;

        public HalfEdge HalfEdge { get; set; }

        public int Id { get; set; }

        public IEnumerable<Vertex> GetVertices()
        {
            // Walks Next from HalfEdge until it returns, yielding each Origin once; HalfEdge must
            // already be set.
            HalfEdge seek = this.HalfEdge;
            do
            {
                yield return seek.Origin;
                seek = seek.Next;
            } while (seek != this.HalfEdge);
        }

        public void Prepare()
        {
            vertices = GetVertices().ToArray();
            // Fan from the first vertex: n vertices give n-2 triangles, e.g. a quad gives
            // (v0,v1,v2) and (v0,v2,v3).
            triangles = new Triangle[vertices.Length - 2];
            for (int i = 0; i < vertices.Length - 2; i++)
            {
                triangles[i] = new Triangle(vertices[0], vertices[i + 1], vertices[i + 2]);
            }
        }

        public bool Raycast(Ray ray, out Hit hit)
        {
            // インパクトを計算
            foreach (Triangle tri in triangles)
            {
                // The first triangle hit in fan order wins. The signed weights are divided by
                // their sum, so the interpolation holds whichever sign they share.
                if (tri.Raycast(ray, out Vector3 p, out float a, out float b, out float c))
                {
                    float sa = a + b + c;
                    hit = new Hit();
                    hit.Point = p;
                    hit.TexCoord = (tri.V0.TexCoord * a + tri.V1.TexCoord * b + tri.V2.TexCoord * c) / sa;
                    return true;
                }
            }
            hit = null;
            return false;
        }

        public IEnumerable<Vertex> GetTriangleVerticesClockwise()
        {
            for (int i = 0; i < vertices.Length - 2; i++)
            {
                yield return vertices[0];
                // Swapping i+1 and i+2 reverses each fan triangle's order relative to Prepare.
                yield return vertices[i + 2];
                yield return vertices[i + 1];
            }
        }
    }
}
