using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.Common
{
    /// <summary>
    /// Builds meshes from plain lists and arrays with no Unity Mesh object, so it only needs
    /// UnityEngine math types.
    /// </summary>
    public static class PrimitiveMeshUtil
    {
        private struct TriangleFace
        {
            public int v1; 
            public int v2;
            public int v3;
            
            public TriangleFace(int v1, int v2, int v3)
            {
                this.v1 = v1;
                this.v2 = v2;
                this.v3 = v3;
            }
        }

        private static int GetMiddlePoint(int p1, int p2, List<Vector3> vertices, Dictionary<ulong, int> cache, float radius)
        {
            // first check if we have it already
            bool firstIsSmaller = p1 < p2;
            ulong smallerIndex = (ulong)(firstIsSmaller ? p1 : p2);
            ulong greaterIndex = (ulong)(firstIsSmaller ? p2 : p1);
            // The smaller index goes in the high 32 bits so both directions of an edge share one
            // key, e.g. edge (3,7) and (7,3) both map to 3<<32 + 7. Sharing keys lets adjacent
            // triangles reuse one midpoint vertex instead of duplicating it.
            ulong key = (smallerIndex << 32) + greaterIndex;

            if (cache.TryGetValue(key, out int ret) == true)
            {
                return ret;
            }

            // not in cache, calculate it
            Vector3 point1 = vertices[p1];
            Vector3 point2 = vertices[p2];
            Vector3 middle = (point1 + point2) * 0.5f;

            // add vertex makes sure point is on unit sphere
            int i = vertices.Count;
            // The plain midpoint of a chord lies inside the sphere; normalizing and scaling pushes
            // it back onto the surface at the given radius.
            vertices.Add(middle.normalized * radius);

            // store it, return index
            cache.Add(key, i);

            return i;
        }
        
        /// <summary>
        /// Create icosphere in the unresolved format
        /// 
        /// This function is cross-platform, so even though the performance is bad on MonoBehaviour, you can use this for calculation in AI threads. 
        /// </summary>
        /// <param name="radius"></param>
        /// <param name="refinementLevel"></param>
        /// <param name="submeshKey">
        /// The submesh key of the generated submesh.
        /// This has to be globally unique among the textures, submeshes and materials.
        /// </param>
        /// <param name="boneNamePlaceholder">
        /// The bone name placeholder for the generated mesh. Sinec this mesh won't bind to any bone, 
        /// you may want to use different strings if you create multiple icospheres.
        ///
        /// Leaving this to default is up to you.
        /// </param>
        /// <returns></returns>
        public static UnresolvedMesh CreateIcosphere(float radius, int refinementLevel= 0, string submeshKey = "IcosphereMain", string boneNamePlaceholder = "IcosphereBoneNamePlaceholder")
        {
            var vertices = new List<Vector3>();
            var middlePointIndexCache = new Dictionary<ulong, int>();

            // create 12 vertices of a icosahedron
            var t = (1.0f + Mathf.Sqrt(5.0f)) / 2.0f;

            vertices.Add(new Vector3(-1, t, 0).normalized * radius);
            vertices.Add(new Vector3(1, t, 0).normalized * radius);
            vertices.Add(new Vector3(-1, -t, 0).normalized * radius);
            vertices.Add(new Vector3(1, -t, 0).normalized * radius);

            vertices.Add(new Vector3(0, -1, t).normalized * radius);
            vertices.Add(new Vector3(0, 1, t).normalized * radius);
            vertices.Add(new Vector3(0, -1, -t).normalized * radius);
            vertices.Add(new Vector3(0, 1, -t).normalized * radius);

            vertices.Add(new Vector3(t, 0, -1).normalized * radius);
            vertices.Add(new Vector3(t, 0, 1).normalized * radius);
            vertices.Add(new Vector3(-t, 0, -1).normalized * radius);
            vertices.Add(new Vector3(-t, 0, 1).normalized * radius);


            // create 20 triangles of the icosahedron
            var faces = new List<TriangleFace>();

            // 5 faces around point 0 
            faces.Add(new TriangleFace(0, 11, 5));
            faces.Add(new TriangleFace(0, 5, 1));
            faces.Add(new TriangleFace(0, 1, 7));
            faces.Add(new TriangleFace(0, 7, 10));
            faces.Add(new TriangleFace(0, 10, 11));

            // 5 adjacent faces 
            faces.Add(new TriangleFace(1, 5, 9));
            faces.Add(new TriangleFace(5, 11, 4));
            faces.Add(new TriangleFace(11, 10, 2));
            faces.Add(new TriangleFace(10, 7, 6));
            faces.Add(new TriangleFace(7, 1, 8));

            // 5 faces around point 3
            faces.Add(new TriangleFace(3, 9, 4));
            faces.Add(new TriangleFace(3, 4, 2));
            faces.Add(new TriangleFace(3, 2, 6));
            faces.Add(new TriangleFace(3, 6, 8));
            faces.Add(new TriangleFace(3, 8, 9));

            // 5 adjacent faces 
            faces.Add(new TriangleFace(4, 9, 5));
            faces.Add(new TriangleFace(2, 4, 11));
            faces.Add(new TriangleFace(6, 2, 10));
            faces.Add(new TriangleFace(8, 6, 7));
            faces.Add(new TriangleFace(9, 8, 1));


            // refine triangles
            for (int i = 0; i < refinementLevel; i++)
            {
                var faces2 = new List<TriangleFace>();
                foreach (var tri in faces)
                {
                    //        v1
                    //       /  \
                    //      a1--a3
                    //     / \  / \
                    //   v2- a2--v3
                    // replace triangle by 4 triangles
                    var a1 = GetMiddlePoint(tri.v1, tri.v2, vertices, middlePointIndexCache, radius);
                    var a2 = GetMiddlePoint(tri.v2, tri.v3, vertices, middlePointIndexCache, radius);
                    var a3 = GetMiddlePoint(tri.v3, tri.v1, vertices, middlePointIndexCache, radius);
                    // The three corner triangles and the centre triangle keep the winding of the
                    // parent triangle.
                    faces2.Add(new TriangleFace(tri.v1, a1, a3));
                    faces2.Add(new TriangleFace(tri.v2, a2, a1));
                    faces2.Add(new TriangleFace(tri.v3, a3, a2));
                    faces2.Add(new TriangleFace(a1, a2, a3));
                }
                // The midpoint cache is kept between levels. Keys from earlier levels are edges
                // that no longer exist, so they never match again.
                faces = faces2;
            }

            // done, now add triangles to mesh
            var triangles = new List<int>();
            for (var index = 0; index < faces.Count; ++index)
            {
                triangles.Add(faces[index].v1);
                triangles.Add(faces[index].v2);
                triangles.Add(faces[index].v3);
            }
            
            // Icosphere's normal is it's vertices
            var normals = new Vector3[vertices.Count];
            for (int i = 0; i < normals.Length; i++)
            {
                normals[i] = vertices[i].normalized;
            }

            var mesh = new UnresolvedMesh
            {
                Vertices = vertices.ToArray(),
                Normals = normals,
                Bindposes = new[] {Matrix4x4.identity},
                BoneNames = new[]{new UnresolvedBoneId(boneNamePlaceholder) },
                Submeshes = new []
                {
                    new Submesh
                    {
                        SubmeshKey = submeshKey,
                        MeshTopology = MeshTopology.Triangles,
                        Indices = triangles.ToArray()
                    }
                }
            };

            return mesh;
        }
    }
}
