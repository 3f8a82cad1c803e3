// Stand-in for the Unity engine's built-in primitives of GameObject.CreatePrimitive: a mesh, a MeshRenderer and a collider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    static class Primitives
    {
        internal static void Build(GameObject go, PrimitiveType type)
        {
            var mesh = new Mesh { name = type.ToString() };
            switch (type)
            {
                case PrimitiveType.Plane: // 10 x 10 units on local XZ, facing +Y
                    // Unity's built-in Plane is a grid of 10 by 10 quads, while this stub's plane
                    // is one quad of two triangles. Vertex counts and hit triangleIndex values
                    // therefore differ from Unity.
                    mesh.vertices = new[] { new Vector3(-5, 0, -5), new Vector3(5, 0, -5), new Vector3(-5, 0, 5), new Vector3(5, 0, 5) };
                    mesh.normals = new[] { Vector3.up, Vector3.up, Vector3.up, Vector3.up };
                    mesh.uv = new[] { new Vector2(1, 1), new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, 0) };
                    mesh.triangles = new[] { 0, 2, 1, 1, 2, 3 };
                    break;
                case PrimitiveType.Sphere: // radius 0.5
                    const int rings = 16, segments = 24;
                    var vs = new List<Vector3>(); var uvs = new List<Vector2>(); var tris = new List<int>();
                    for (int r = 0; r <= rings; r++)
                        for (int s = 0; s <= segments; s++)
                        {
                            float th = Mathf.PI * r / rings, ph = 2 * Mathf.PI * s / segments;
                            vs.Add(new Vector3(Mathf.Sin(th) * Mathf.Cos(ph), Mathf.Cos(th), Mathf.Sin(th) * Mathf.Sin(ph)) * 0.5f);
                            uvs.Add(new Vector2((float)s / segments, 1f - (float)r / rings));
                        }
                    for (int r = 0; r < rings; r++)
                        for (int s = 0; s < segments; s++)
                        {
                            int a = r * (segments + 1) + s, b = a + segments + 1;
                            tris.AddRange(new[] { a, a + 1, b, a + 1, b + 1, b });
                        }
                    mesh.vertices = vs.ToArray();
                    mesh.normals = vs.ConvertAll(v => v.normalized).ToArray();
                    mesh.uv = uvs.ToArray();
                    mesh.triangles = tris.ToArray();
                    break;
                // Unity also builds the Cube, Capsule, Cylinder and Quad primitives, which this
                // stub rejects with an exception.
                default: throw new ArgumentException($"The stand-in models the Plane and Sphere primitives, not {type}.");
            }
            mesh.RecalculateBounds();
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            go.AddComponent<MeshRenderer>();
            if (type == PrimitiveType.Sphere) go.AddComponent<SphereCollider>();
            else go.AddComponent<MeshCollider>().sharedMesh = mesh;
        }
    }
}
