/*
 * Builds a SpatialHash over a mesh's triangles, keyed by face index. The block size is 0.8 times
 * the mean edge length over all faces, so a typical triangle spans only a few blocks. For example,
 * a mean edge length of 1.0 gives blocks of 0.8.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Draw.Brush.Brush3d
{
    public static class SpatialHashUtil
    {
        private const float spatialHashSizeFactor = 0.8f;

        public static SpatialHash Generate(Mesh mesh)
        {
            List<Face> faces = mesh.faces;
            List<Vertex> vertices = mesh.vertices;

            // Summed in double so many edge lengths add up without float rounding, then divided by
            // three edges per face.
            double worldTriangleAvgEdgeLength = 0;
            foreach (Face face in faces)
            {
                Vector3 p0 = vertices[face.v0i].position;
                Vector3 p1 = vertices[face.v1i].position;
                Vector3 p2 = vertices[face.v2i].position;

                worldTriangleAvgEdgeLength += (p1 - p0).magnitude;
                worldTriangleAvgEdgeLength += (p2 - p1).magnitude;
                worldTriangleAvgEdgeLength += (p0 - p2).magnitude;
            }

            SpatialHash result
                = new SpatialHash((float)(worldTriangleAvgEdgeLength / (mesh.faces.Count * 3)) * spatialHashSizeFactor);
            // Each face is inserted under its own index, so query hits are indices into
            // mesh.faces.
            for (int faceIndex = 0; faceIndex < mesh.faces.Count; ++faceIndex)
            {
                Face f = faces[faceIndex];
                Vector3 p0 = vertices[f.v0i].position;
                Vector3 p1 = vertices[f.v1i].position;
                Vector3 p2 = vertices[f.v2i].position;
                result.InsertTriangleUnchecked(ref p0, ref p1, ref p2, faceIndex);
            }
            return result;
        }
    }
}
