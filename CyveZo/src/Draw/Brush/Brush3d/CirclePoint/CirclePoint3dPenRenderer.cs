/*
 * Paints round brush dabs into one RGBA8 tile of a 3D model's texture. CreateRenderJob packs the
 * tile, its place in the bitmap, the UV-to-world map and the stroke points into a Burst job.
 * Execute visits every texel of the tile and finds its world position in the map. ProcessPixel
 * then blends each point over that texel in turn, and the result is written back into the tile in
 * place.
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
    /// <summary>
    /// Paints a soft round dab of one color, blended "over" the texture.
    /// </summary>
    public sealed class CirclePoint3dPenRenderer :
        Point3dRendererBase<CirclePoint3dPenRendererParam, CirclePoint3dRendererPoint, CirclePoint3dPenRenderer.RenderJob>
    {
        protected override RenderJob CreateRenderJob(
                TargetData context,
                NativeArray<PixelType> tile,
                TileSize tileSize,
                TileCoord tileCoord,
                BitmapSize bitmapSize,
                CirclePoint3dPenRendererParam param,
                NativeList<CirclePoint3dRendererPoint> points)
        {
            // The UV-to-world map covers the whole bitmap, so the job indexes it with bitmap
            // coordinates rather than tile ones.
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
            /// Texels up to this far in front of the pen's plane still count as hit.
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
            private readonly CirclePoint3dPenRendererParam param;
            [ReadOnly]
            private readonly NativeList<CirclePoint3dRendererPoint> points;

            public RenderJob(
                    NativeArray<PixelType> tile,
                    TileSize tileSize,
                    TileCoord tileCoord,
                    BitmapSize bitmapSize,
                    NativeArray<UvWorldElement> uvWorldMap,
                    CirclePoint3dPenRendererParam param,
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
                var top = rows * tileCoord.row;
                // This is the tile origin in bitmap texels. With 32x32 tiles, tile row 1, col 2
                // starts at y=32, x=64.
                var left = cols * tileCoord.col;

                // Only the RGB of the brush color is used. Coverage comes from opacity, hardness
                // and each point's opacity factor.
                var blendColor = new Vector3(param.color.r, param.color.g, param.color.b);

                for (var row = 0; row < rows; row++)
                {
                    for (var col = 0; col < cols; col++)
                    {
                        var p = tile[row * cols + col];
                        var origColor = new Vector4(p.r * (1f / 255f), p.g * (1f / 255f), p.b * (1f / 255f), p.a * (1f / 255f));

                        var x = left + col;
                        var y = top + row;
			// The map is row-major with a width of bitmapSize.x, while the tile buffer is indexed
			// locally with a width of cols.
			var fragInfo = uvWorldMap[y * bitmapSize.x + x];

                        var pixel = ProcessPixel(fragInfo, origColor, blendColor, param.hardness, param.opacity);

                        // Adding 0.5 before the byte cast rounds to the nearest value, so a texel
                        // that no point touches writes back the byte it started with.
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
                // Maps a radius-scaled offset in [-1, 1] onto [0, 1].
                return x * 0.5f + 0.5f;
            }

            private Vector4 ProcessPixel(UvWorldElement frag_info, Vector4 origColor, Vector3 blend_color, float hardness, float opacity)
            {
                var worldPosition = frag_info.worldPosition;
                var worldNormal = frag_info.worldNormal;

                var alpha = origColor.w;
                // The color is premultiplied by alpha so each blend in the loop stays linear.
                var color = new Vector3(origColor.x, origColor.y, origColor.z) * alpha;

                // Points are blended in list order, each one over the result of the previous.
                for (var i = 0; i < points.Length; i++)
                {
                    var point = points[i];

                    var r = point.Radius;
                    var invR = 1f / r;
                    var P = point.Position;
                    var N = point.Direction;
                    var dv = worldPosition - P;
                    // dvn is the texel's signed depth along the pen direction. Negative values lie
                    // on the side opposite to N.
                    var dvn = Vector3.Dot(dv, N);
                    // Unlike the eraser, this has no facing test against the surface normal. It
                    // can also paint back faces inside the depth slab.
                    if (dvn >= depth_eps || -dvn >= r) continue;

                    // The right axis is built from world up. If the direction is parallel to up,
                    // the cross product is zero, so world forward is used instead.
                    var right = Vector3.Cross(Vector3.up, point.Direction).normalized; // [-1, 1]
                    if (right == Vector3.zero) right = Vector3.Cross(Vector3.forward, point.Direction).normalized;
                    var forward = Vector3.Cross(right, point.Direction).normalized; // [-1, 1]

                    var depthV = N * dvn;
                    // Removing the part of dv that lies along N leaves the texel's offset across
                    // the pen's plane.
                    var shapeV = dv - depthV;

                    var uv_x =
                            Mathf.Clamp01(to_tex_coord(Vector3.Dot(shapeV, right) * invR));
                    var uv_y =
                            Mathf.Clamp01(to_tex_coord(Vector3.Dot(shapeV, forward) * invR));

                    // A value of 0 is the dab center and 1 is the rim. For example, uv (0.75,
                    // 0.5), half a radius out, gives 0.5.
                    var length_from_center = Mathf.Sqrt((uv_x - 0.5f) * (uv_x - 0.5f) + (uv_y - 0.5f) * (uv_y - 0.5f)) * 2.0f;
                    // At hardness 0 the strength falls linearly from 1 at the center to 0 at the
                    // rim.
                    var normalized = Mathf.Clamp01((1f - length_from_center) / (1f - hardness)) * point.OpacityFactor;

                    // Strength fades with depth as sqrt(1 - depth/r). At half a radius deep, with
                    // opacity 1 and normalized 1, e is about 0.71.
                    var e = opacity * Mathf.Sqrt(Mathf.Clamp01(1f - -dvn * invR))
                                    * (normalized);

                    var inv_e = 1f - e;
                    // Alpha moves toward 1 and color toward the brush color, by the same factor e.
                    alpha = alpha * inv_e + e;
                    color = inv_e * color + e * blend_color;
                }

                // Clamping with alpha_eps stops a near-zero alpha from inflating the color.
                var inv_alpha = Mathf.Max(alpha, alpha_eps);
                // Dividing by alpha undoes the premultiply, and the clamp keeps each channel in
                // 0..1 for the byte cast.
                color = Vector3.Min(Vector3.Max(color / inv_alpha, Vector3.zero), Vector3.one);

                return new Vector4(color.x, color.y, color.z, alpha);
            }
        }
    }
}
