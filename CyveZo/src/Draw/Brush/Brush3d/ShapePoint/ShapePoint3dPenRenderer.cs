/*
 * Paints pen dabs shaped by a grayscale mask onto one tile of an RGBA8 mesh texture. The
 * constructor copies the mask into a persistent native array, and CreateRenderJob passes that
 * array, the tile, the per-texel world position map, the pen settings and the stroke points into a
 * Burst-compiled job. The job composites every point over each texel with source-over blending in
 * premultiplied form, sampling the mask at the texel's in-plane offset. MoveToDisposeData hands
 * the mask array to a DisposeData that frees it together with the base class's resources.
 */
using System;
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush.Brush3d.ShapePoint
{
    public sealed class ShapePoint3dPenRenderer :
        Point3dRendererBase<ShapePoint3dPenRendererParam, ShapePoint3dRendererPoint, ShapePoint3dPenRenderer.RenderJob>
    {
        /// <summary>
        /// Width and height of the mask; the mask is stored row by row, so its length must equal
        /// their product.
        /// </summary>
        private readonly BitmapSize shapeSize;
        private readonly DisposableBase.UnmanagedValueMember<NativeArray<float>> shape;

        public ShapePoint3dPenRenderer(BitmapSize shapeSize, float[] shape)
        {
            // A 32x32 mask needs exactly 1024 values; any other length throws before anything is
            // allocated.
            if (shapeSize.NumPixels != shape.Length)
                throw new ArgumentException($"shapeSize.NumPixels ({shapeSize.NumPixels}) != shape.Length ({shape.Length})");

            this.shapeSize = shapeSize;
            // The native copy outlives the managed array and is freed in DisposeData.DoDispose.
            this.shape = new DisposableBase.UnmanagedValueMember<NativeArray<float>>(
                new NativeArray<float>(shape, Allocator.Persistent));
        }

        protected override RenderJob CreateRenderJob(
                TargetData context,
                NativeArray<PixelType> tile,
                TileSize tileSize,
                TileCoord tileCoord,
                BitmapSize bitmapSize,
                ShapePoint3dPenRendererParam param,
                NativeList<ShapePoint3dRendererPoint> points)
        {
            var info = context.Info3dGenerated;

            return new RenderJob(
                    tile,
                    tileSize,
                    tileCoord,
                    bitmapSize,
                    info.UvWorldMap,
                    param,
                    shapeSize,
                    shape.Body,
                    points);
        }

        /// <summary>
        /// The base class's dispose data is taken first and then wrapped, so one DoDispose call
        /// releases both.
        /// </summary>
        protected override DisposableBase.IDisposeData MoveToDisposeData()
        {
            var parentDisposeData = base.MoveToDisposeData();
            return new DisposeData(shape.MoveOut(), parentDisposeData);
        }

        private sealed class DisposeData : DisposableBase.IDisposeData
        {
            private readonly NativeArray<float> shape;
            private readonly DisposableBase.IDisposeData parentDisposeData;

            public DisposeData(NativeArray<float> shape, DisposableBase.IDisposeData parentDisposeData)
            {
                this.shape = shape;
                this.parentDisposeData = parentDisposeData;
            }

            /// <summary>
            /// The mask is released before the base class's resources.
            /// </summary>
            public void DoDispose()
            {
                shape.Dispose();
                parentDisposeData.DoDispose();
            }
        }

        [BurstCompile]
        public struct RenderJob : IJob
        {
            /// <summary>
            /// Texels slightly ahead of a point still count, and alpha is floored at alpha_eps
            /// before color is divided by it.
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
            private readonly ShapePoint3dPenRendererParam param;
            [ReadOnly]
            private readonly BitmapSize shapeSize;
            [ReadOnly]
            private readonly NativeArray<float> shape;
            [ReadOnly]
            private readonly NativeList<ShapePoint3dRendererPoint> points;

            public RenderJob(
                    NativeArray<PixelType> tile,
                    TileSize tileSize,
                    TileCoord tileCoord,
                    BitmapSize bitmapSize,
                    NativeArray<UvWorldElement> uvWorldMap,
                    ShapePoint3dPenRendererParam param,
                    BitmapSize shapeSize,
                    NativeArray<float> shape,
                    NativeList<ShapePoint3dRendererPoint> points)
            {
                this.tile = tile;
                this.tileSize = tileSize;
                this.tileCoord = tileCoord;
                this.bitmapSize = bitmapSize;
                this.uvWorldMap = uvWorldMap;
                this.param = param;
                this.shapeSize = shapeSize;
                this.shape = shape;
                this.points = points;
            }

            public void Execute()
            {
                var rows = tileSize.y;
                var cols = tileSize.x;
                // Tile origin in absolute bitmap texels, used to index the world map.
                var top = rows * tileCoord.row;
                var left = cols * tileCoord.col;

                // Only the RGB of the pen color is blended; strength comes from opacity and the
                // mask.
                var blendColor = new Vector3(param.color.r, param.color.g, param.color.b);

                for (var row = 0; row < rows; row++)
                {
                    for (var col = 0; col < cols; col++)
                    {
                        var p = tile[row * cols + col];
                        // Bytes are scaled to 0..1 here. The write-back rounds to the nearest
                        // byte, so a texel that is not hit keeps its value.
                        var origColor = new Vector4(p.r * (1f / 255f), p.g * (1f / 255f), p.b * (1f / 255f), p.a * (1f / 255f));

                        var x = left + col;
                        var y = top + row;
                        var fragInfo = uvWorldMap[y * bitmapSize.x + x];

                        var pixel = ProcessPixel(fragInfo, origColor, blendColor, param.opacity);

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

            private Vector4 ProcessPixel(UvWorldElement frag_info, Vector4 origColor, Vector3 blend_color, float opacity)
            {
                var worldPosition = frag_info.worldPosition;
                var worldNormal = frag_info.worldNormal;

                var alpha = origColor.w;
                // Premultiplied color lets each dab composite with the same linear formula.
                var color = new Vector3(origColor.x, origColor.y, origColor.z) * alpha;

                for (var i = 0; i < points.Length; i++)
                {
                    var point = points[i];

                    var r = point.Radius;
                    var invR = 1f / r;
                    var P = point.Position;
                    var N = point.Direction;

                    var dv = worldPosition - P;
                    var dvn = Vector3.Dot(dv, N);
                    // dvn is the signed distance along the point's direction; texels more than
                    // depth_eps ahead, or a radius or more behind, are skipped.
                    if (dvn >= depth_eps || -dvn >= r) continue;

                    // The basis is built around world up. If the direction is parallel to up, the
                    // basis is built around world forward instead.
                    var right = Vector3.Cross(Vector3.up, point.Direction).normalized; // [-1, 1]
                    if (right == Vector3.zero)
                        right = Vector3.Cross(Vector3.forward, point.Direction).normalized;
                    var forward = Vector3.Cross(right, point.Direction).normalized; // [-1, 1]

                    var depthV = N * dvn;
                    var shapeV = dv - depthV;

                    // The in-plane offset in radius units picks the mask cell: with a 64-wide
                    // mask, an offset of 0.5 radius maps to 0.75 and column 48. Offsets past the
                    // rim clamp to the edge column or row.
                    var x = Mathf.Clamp(Mathf.FloorToInt(to_tex_coord(Vector3.Dot(shapeV, right) * invR) * shapeSize.x), 0, shapeSize.x - 1);
                    var y = Mathf.Clamp(Mathf.FloorToInt(to_tex_coord(Vector3.Dot(shapeV, forward) * invR) * shapeSize.y), 0, shapeSize.y - 1);
                    // Mirrored dabs read the mask flipped left to right, so column 48 of 64
                    // becomes 15.
                    if (point.Mirrored)
                        x = shapeSize.x - 1 - x;

                    // The mask is row-major, and OpacityFactor scales the sampled value.
                    var shape_value = shape[y * shapeSize.x + x] * point.OpacityFactor;

                    // Depth falloff: a texel 0.75 radius behind the point keeps sqrt(0.25) = 0.5
                    // of the strength.
                    var e = opacity * Mathf.Sqrt(Mathf.Clamp01(1f - -dvn * invR)) * shape_value;

                    var inv_e = 1f - e;
                    // Source-over in premultiplied form: a transparent texel hit with e = 0.5 gets
                    // alpha 0.5 and premultiplied color 0.5 times the pen color, which
                    // unpremultiplies to the pen color itself.
                    alpha = alpha * inv_e + e;
                    color = inv_e * color + e * blend_color;
                }

                // Dividing by alpha, floored at alpha_eps, gives back straight color, which is
                // then clamped to 0..1.
                var inv_alpha = Mathf.Max(alpha, alpha_eps);
                color = Vector3.Min(Vector3.Max(color / inv_alpha, Vector3.zero), Vector3.one);

                // With alpha locked, the texel keeps its coverage and only its color takes the
                // blend.
                if (param.alphaLocked)
                    alpha = origColor.w;

                return new Vector4(color.x, color.y, color.z, alpha);
            }
        }
    }
}
