using UnityEngine;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush3d
{
    public static partial class UvBoundsUtil
    {
        /// <summary>
        /// Pixel bounds of one face's UV triangle, widened to whole pixels (floor of the minimum,
        /// ceiling of the maximum) and clamped to the image.
        /// </summary>
        private static UvBounds GetUvBounds(BitmapSize uvSize, Mesh mesh, int faceIndex)
        {
            Face face = mesh.faces[faceIndex];
            Vector2 imageSize = new Vector2(uvSize.x, uvSize.y);
            Vector2 p0 = mesh.vertices[face.v0i].uv * imageSize;
            Vector2 p1 = mesh.vertices[face.v1i].uv * imageSize;
            Vector2 p2 = mesh.vertices[face.v2i].uv * imageSize;
            Vector2 min = Vector2.Min(Vector2.Min(p0, p1), p2);
            Vector2 max = Vector2.Max(Vector2.Max(p0, p1), p2);
            return new UvBounds(
                new Vector2Int(Mathf.Clamp(Mathf.FloorToInt(min.x), 0, uvSize.x), Mathf.Clamp(Mathf.FloorToInt(min.y), 0, uvSize.y)),
                new Vector2Int(Mathf.Clamp(Mathf.CeilToInt(max.x), 0, uvSize.x), Mathf.Clamp(Mathf.CeilToInt(max.y), 0, uvSize.y)));
        }
    }
}
