/*
 * Builds a texture-space lookup that records, for each texel, which face covers it, the world
 * position and normal there, and that face's world-to-UV area ratio. Generate starts every texel
 * empty, then rasterises each face in turn, so later faces overwrite earlier ones where they share
 * texels. Expand grows the covered area by one texel into empty neighbours. The eraser job reads
 * this map per texel, indexed by row times uvSize.x plus column.
 */
using System.Linq;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush3d
{
    public readonly struct UvWorldElement
    {
        /// <summary>
        /// Marks texels no face covers, and UnprojectUtil also tests its map entries against this
        /// value.
        /// </summary>
        public const int faceIdNull = -1;

        public readonly int faceId; 
        public readonly Vector3 worldPosition;
        public readonly Vector3 worldNormal;
        /// <summary>
        /// World double area divided by UV double area for the covering face. A world double area
        /// of 4 over a UV double area of 0.01 gives 400.
        /// </summary>
        public readonly float worldUvRatio;

        public UvWorldElement(int faceId, Vector3 worldPosition, Vector3 worldNormal, float worldUvRatio)
        {
            this.faceId = faceId;
            this.worldPosition = worldPosition;
            this.worldNormal = worldNormal;
            this.worldUvRatio = worldUvRatio;
        }
    }
    
    public static class UvWorldMapUtil
    {
        /// <summary>
        /// Left, right, the two vertical neighbours, then the four diagonals, and Expand takes the
        /// first covered neighbour in this order.
        /// </summary>
        public static readonly int[] eightNeighborDx = new int[] { -1, +1, 0, 0, -1, -1, +1, +1 };
        public static readonly int[] eightNeighborDy = new int[] { 0, 0, -1, +1, -1, +1, -1, +1 };

        public static UvWorldElement[] Generate(BitmapSize uvSize, Mesh mesh)
        {         
            UvWorldElement[] uvWorldMap = new UvWorldElement[uvSize.NumPixels];

            for (int i = 0; i < uvWorldMap.Length; ++i)
            {
                // Empty texels carry position zero, normal up and ratio 0 alongside faceIdNull.
                uvWorldMap[i] = new UvWorldElement(
                    UvWorldElement.faceIdNull, Vector3.zero, Vector3.up, 0);
            }

            for (int faceIndex = 0; faceIndex < mesh.faces.Count; ++faceIndex)
            {
                FillTriangleUvWorld(uvSize, uvWorldMap, mesh, faceIndex);
            }
            
            return uvWorldMap;
        }

        /// <summary>
        /// The 2D cross product, whose sign tells which side of a edge a point lies on.
        /// </summary>
        private static float Perp(ref Vector2 a, ref Vector2 b) => a.x * b.y - a.y * b.x;

        private static void FillTriangleUvWorld(
            BitmapSize uvSize, UvWorldElement[] uvMap, Mesh mesh, int faceId)
        {
            var vertices = mesh.vertices;
            var faces = mesh.faces;

            Vector2 imageSize = new Vector2(uvSize.x, uvSize.y);
            Vector2 pixelSize = new Vector2(1f / uvSize.x, 1f / uvSize.y);

            Face f = faces[faceId];
            
            int i0 = f.v0i;
            int i1 = f.v1i;
            int i2 = f.v2i;

            Vertex v0 = vertices[i0];
            Vertex v1 = vertices[i1];
            Vertex v2 = vertices[i2];

            Vector2 uv0 = v0.uv;
            Vector2 uv1 = v1.uv;
            Vector2 uv2 = v2.uv;
            
            Vector3 pos0 = v0.position;
            Vector3 pos1 = v1.position;
            Vector3 pos2 = v2.position;
            
            Vector3 nrm0 = v0.normal;
            Vector3 nrm1 = v1.normal;
            Vector3 nrm2 = v2.normal;
            
            Vector2 e0 = uv1 - uv0;
            Vector2 e1 = uv2 - uv1;
            Vector2 e2 = uv0 - uv2;

            float worldDoubleSurface = Vector3.Cross(pos1 - pos0, pos2 - pos0).magnitude;
            float d2 = Perp(ref e2, ref e0);
            float absD2 = Mathf.Abs(d2);
            // d2 is twice the signed UV area, and negating its reciprocal turns each Perp value
            // into a standard barycentric weight. The weights sum to 1 and are all non-negative
            // inside the triangle, whichever way it winds.
            float invD2 = -1.0f / d2;
            float worldUvRatio = worldDoubleSurface / absD2;
            
            Vector2 p0 = uv0 * imageSize;
            Vector2 p1 = uv1 * imageSize;
            Vector2 p2 = uv2 * imageSize;
            float xMin = Mathf.Min(Mathf.Min(p0.x, p1.x), p2.x);
            float xMax = Mathf.Max(Mathf.Max(p0.x, p1.x), p2.x);
            float yMin = Mathf.Min(Mathf.Min(p0.y, p1.y), p2.y);
            float yMax = Mathf.Max(Mathf.Max(p0.y, p1.y), p2.y);
            // The UV bounding box in pixels is widened by one texel on each side and clamped to
            // the image. The upper ends are exclusive loop limits.
            int xMinInt = Mathf.FloorToInt(Mathf.Clamp(xMin - 1, 0, imageSize.x));
            int yMinInt = Mathf.FloorToInt(Mathf.Clamp(yMin - 1, 0, imageSize.y));
            int xMaxInt = Mathf.FloorToInt(Mathf.Clamp(xMax + 1, 0, imageSize.x));
            int yMaxInt = Mathf.FloorToInt(Mathf.Clamp(yMax + 1, 0, imageSize.y));

            for (int ty = yMinInt; ty < yMaxInt; ++ty)
            {
                for (int tx = xMinInt; tx < xMaxInt; ++tx)
                {
                    // Each texel is sampled at its lower corner, not its centre. With width 256,
                    // tx = 10 samples u = 10/256.
                    Vector2 rasterBasePos = new Vector2(tx, ty) * pixelSize;

                    Vector2 ap = rasterBasePos - uv0;
                    Vector2 bp = rasterBasePos - uv1;
                    Vector2 cp = rasterBasePos - uv2;
            
                    float z0 = Perp(ref ap, ref e0);
                    float z1 = Perp(ref bp, ref e1);
                    float z2 = Perp(ref cp, ref e2);
                    
                    float b0 = z1 * invD2;
                    float b1 = z2 * invD2;
                    float b2 = z0 * invD2;
            
                    // Edges count as inside, so a texel on an edge shared by two faces ends up
                    // with the later face.
                    if (b0 >= 0 && b1 >= 0 && b2 >= 0)
                    {
                        Vector3 worldPos = b0 * pos0 + b1 * pos1 + b2 * pos2;
                        // The interpolated normal is renormalised.
                        Vector3 worldNormal = (b0 * nrm0 + b1 * nrm1 + b2 * nrm2).normalized;
                        UvWorldElement newElement = new UvWorldElement(
                            faceId, worldPos, worldNormal, worldUvRatio);
                        uvMap[ty * uvSize.x + tx] = newElement;
                    }
                }
            }
        }

        /// <summary>
        /// Reads from a snapshot so that texels filled in this pass do not feed each other. Each
        /// call therefore extends coverage by exactly one texel ring, and repeated calls reach
        /// further.
        /// </summary>
        public static void Expand(BitmapSize uvSize, UvWorldElement[] uvWorldMap)
        {
            UvWorldElement[] snapshot = uvWorldMap.ToArray();
            int h = uvSize.y;
            int w = uvSize.x;
            for (int row = 0; row < h; ++row)
            {
                for (int col = 0; col < w; ++col)
                {
                    if (snapshot[row * w + col].faceId == UvWorldElement.faceIdNull)
                    {
                        for (int i = 0; i < 8; ++i)
                        {
                            int dr = eightNeighborDy[i];
                            int dc = eightNeighborDx[i];
                            int rr = row + dr;
                            int cc = col + dc;
                            if (rr >= 0 && rr < h && cc >= 0 && cc < w)
                            {
                                var e = snapshot[rr * w + cc];
                                if (e.faceId != UvWorldElement.faceIdNull)
                                {
                                    uvWorldMap[row * w + col] = e;
                                    // Stops at the first covered neighbour in the order set by
                                    // eightNeighborDx and eightNeighborDy.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
