/*
 * Erases soft circular dabs from one tile of an RGBA8 mesh texture in a Burst-compiled job.
 * CreateRenderJob hands the job the tile, its place in the bitmap, a per-texel map of world
 * position and normal, the eraser settings and the stroke points. For each texel the job finds
 * where that texel lies on the mesh, lets every point lower its alpha by in-plane distance and
 * depth, and writes the result back into the same tile.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush.Brush3d.CirclePoint
{
    public sealed class CirclePoint3dEraserRenderer :
        Point3dRendererBase<CirclePoint3dEraserRendererParam, CirclePoint3dRendererPoint, CirclePoint3dEraserRenderer.RenderJob>
    {
        protected override RenderJob CreateRenderJob(
                TargetData context,
                NativeArray<PixelType> tile,
                TileSize tileSize,
                TileCoord tileCoord,
                BitmapSize bitmapSize,
                CirclePoint3dEraserRendererParam param,
                NativeList<CirclePoint3dRendererPoint> points)
        {
            // The UV-to-world map covers the whole bitmap and gives each texel its world position
            // and normal.
            var info3dGenerated = context.Info3dGenerated;
            return new RenderJob(
                    tile,
                    tileSize,
                    tileCoord,
                    bitmapSize,
                    info3dGenerated.UvWorldMap,
                    param,
                    points);
        }

        [BurstCompile]
        public struct RenderJob : IJob
        {
            /// <summary>
            /// Texels up to this far ahead of a point along its direction still count, so surfaces
            /// level with the point are not lost to rounding.
            /// </summary>
            private const float depth_eps = 1e-2f;
            private const float alpha_eps = 1e-3f;

            [NoAlias]
            private NativeArray<PixelType> tile;
            [ReadOnly]
            private readonly TileSize tileSize;
            [ReadOnly]
            private readonly TileCoord tileCoord;
            [ReadOnly]
            private readonly BitmapSize bitmapSize;
            [ReadOnly]
            private readonly NativeArray<UvWorldElement> uvWorldMap;
            [ReadOnly]
            private readonly CirclePoint3dEraserRendererParam param;
            [ReadOnly]
            private readonly NativeList<CirclePoint3dRendererPoint> points;

            public RenderJob(
                    NativeArray<PixelType> tile,
                    TileSize tileSize,
                    TileCoord tileCoord,
                    BitmapSize bitmapSize,
                    NativeArray<UvWorldElement> uvWorldMap,
                    CirclePoint3dEraserRendererParam param,
                    NativeList<CirclePoint3dRendererPoint> points)
            {
                this.tile = tile;
                this.tileSize = tileSize;
                this.tileCoord = tileCoord;
                this.bitmapSize = bitmapSize;
                this.uvWorldMap = uvWorldMap;
                this.param = param;
                this.points = points;
            }

            public void Execute()
            {
                var rows = tileSize.y;
                var cols = tileSize.x;
                // Tile origin in bitmap texels: with 64x64 tiles, tile row 2, column 3 starts at y
                // 128, x 192.
                var top = rows * tileCoord.row;
                var left = cols * tileCoord.col;

                for (var row = 0; row < rows; row++)
                {
                    for (var col = 0; col < cols; col++)
                    {
                        var p = tile[row * cols + col];
                        var origColor = new Vector4(p.r * (1f / 255f), p.g * (1f / 255f), p.b * (1f / 255f), p.a * (1f / 255f));

                        var x = left + col;
                        var y = top + row;
                        // The map is indexed by absolute bitmap position, while the tile is
                        // indexed by local position.
                        var fragInfo = uvWorldMap[y * bitmapSize.x + x];

                        var pixel = ProcessPixel(fragInfo, origColor, param.hardness, param.opacity);

                        tile[row * cols + col] = new PixelType(
                                (byte)(pixel.x * 255f + 0.5f),
                                (byte)(pixel.y * 255f + 0.5f),
                                (byte)(pixel.z * 255f + 0.5f),
                                (byte)(pixel.w * 255f + 0.5f));

                    }
                }
            }

            private float to_tex_coord(float x)
            {
                return x * 0.5f + 0.5f;
            }

            private Vector4 ProcessPixel(UvWorldElement frag_info, Vector4 origColor, float hardness, float opacity)
            {
                var worldPosition = frag_info.worldPosition;
                var worldNormal = frag_info.worldNormal;

                var alpha = origColor[3];
                // Color is premultiplied so that scaling color and alpha by one factor erases
                // without shifting hue.
                var color = new Vector3(origColor.x, origColor.y, origColor.z) * alpha;

                for (var i = 0; i < points.Length; i++)
                {
                    var point = points[i];

                    var r = point.Radius;
                    var invR = 1f / r;
                    var P = point.Position;
                    var N = point.Direction;

                    // Points whose direction faces against the texel's surface normal are skipped.
                    if (Vector3.Dot(N, worldNormal) < 0f) continue;

                    var dv = worldPosition - P;
                    var dvn = Vector3.Dot(dv, N);
                    // dvn is the texel's signed distance along the point's direction; texels more
                    // than depth_eps ahead, or a full radius or more behind, are out of reach.
                    if (dvn >= depth_eps || -dvn >= r) continue;

                    var right = Vector3.Cross(Vector3.up, point.Direction).normalized; // [-1, 1]
                    if (right == Vector3.zero) right = Vector3.Cross(Vector3.forward, point.Direction).normalized;
                    var forward = Vector3.Cross(right, point.Direction).normalized; // [-1, 1]

                    var depthV = N * dvn;
                    var shapeV = dv - depthV;

                    var uv_x =
                            Mathf.Clamp01(to_tex_coord(Vector3.Dot(shapeV, right) * invR));
                    var uv_y =
                            Mathf.Clamp01(to_tex_coord(Vector3.Dot(shapeV, forward) * invR));

                    // Twice the distance from the uv center is the distance in radius units, 1 at
                    // the rim; a clamped uv axis keeps anything past the rim at 1 or more.
                    var length_from_center = Mathf.Sqrt((uv_x - 0.5f) * (uv_x - 0.5f) + (uv_y - 0.5f) * (uv_y - 0.5f)) * 2.0f;
                    // With hardness 0.5, a texel at 0.75 radius gets (1 - 0.75) / 0.5 = 0.5 and
                    // anything within half the radius gets 1, and OpacityFactor then scales that.
                    var normalized = Mathf.Clamp01((1f - length_from_center) / (1f - hardness)) * point.OpacityFactor;

                    // Strength also fades with depth: a texel 0.75 radius behind the point keeps
                    // sqrt(0.25) = 0.5.
                    var e = opacity * Mathf.Sqrt(Mathf.Clamp01(1f - -dvn * invR))
                                    * (normalized);

                    // Each point scales alpha and premultiplied color by 1 - e, so dabs compound:
                    // two hits of 0.5 leave a quarter of the alpha.
                    var inv_e = 1f - e;
                    alpha *= inv_e;
                    color = inv_e * color;
                }

                // Dividing by alpha, floored at alpha_eps, undoes the premultiplication, and the
                // color is then clamped to 0..1.
                var inv_alpha = Mathf.Max(alpha, alpha_eps);
                color = Vector3.Min(Vector3.Max(color / inv_alpha, Vector3.zero), Vector3.one);

                return new Vector4(color.x, color.y, color.z, alpha);
            }
        }
    }
}
