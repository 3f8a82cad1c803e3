/*
 * UvBounds holds an integer minimum and maximum corner. Generate fills one entry per mesh face, in
 * face order, each from GetUvBounds for that face and uvSize.
 */
using UnityEngine;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush3d
{
    public readonly struct UvBounds
    {
        public readonly Vector2Int mins;
        public readonly Vector2Int maxs;

        public UvBounds(Vector2Int mins, Vector2Int maxs)
        {
            this.mins = mins;
            this.maxs = maxs;
        }
    }
    
    public static partial class UvBoundsUtil
    {
        public static UvBounds[] Generate(BitmapSize uvSize, Mesh mesh)
        {
            int nFaces = mesh.faces.Count;
            UvBounds[] result = new UvBounds[nFaces];
            for (int faceIndex = 0; faceIndex < nFaces; ++faceIndex)
            {
                result[faceIndex] = GetUvBounds(uvSize, mesh, faceIndex);
            }
            return result;
        }
    }
}
