/*
 * Paints a coloured stamp shape. For each tile, a Burst job visits every pixel and applies each
 * covering point in order with premultiplied source-over blending, where coverage is opacity times
 * the shape value times the point's opacity factor. The shape is copied into persistent native
 * memory at construction and passed to every job. MoveToDisposeData hands it, with the base
 * class's disposables, to a DisposeData that frees both.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush.Brush2d.ShapePoint
{
    /// <summary>
    /// Pen colour, strength and alpha-lock flag alongside the shared stroke settings.
    /// </summary>
    public readonly struct ShapePoint2dPenRendererParam : IBrushParam<ShapePoint2dRendererStrokeParam>
    {
        public readonly ShapePoint2dRendererStrokeParam strokeParam;
        public readonly Color color;
        public readonly float opacity;
        public readonly bool alphaLocked;

        public ShapePoint2dRendererStrokeParam StrokeParam => strokeParam;

        public ShapePoint2dPenRendererParam(
            Color color,
            float radius,
            float opacity,
            float intervalRatio,
            bool isMirroring,
            bool alphaLocked,
            bool dynamicRadius,
            bool dynamicOpacity
        )
        {
            strokeParam = new ShapePoint2dRendererStrokeParam(radius, intervalRatio, isMirroring, dynamicRadius, dynamicOpacity);
            this.color = color;
            this.opacity = opacity;
            this.alphaLocked = alphaLocked;
        }
    }

    public sealed class ShapePoint2dPenRenderer : Point2dRendererBase<ShapePoint2dPenRendererParam, ShapePoint2dRendererPoint, ShapePoint2dPenRenderer.RenderJob>
    {
        private readonly BitmapSize shapeSize;
        /// <summary>
        /// Row-major shape coverage values, shapeSize.x wide, kept in native memory for Burst jobs.
        /// </summary>
        private readonly UnmanagedValueMember<NativeArray<float>> shape;

        public ShapePoint2dPenRenderer(BitmapSize shapeSize, float[] shape)
        {
            // Requiring matching sizes keeps the job's shape lookups in bounds.
            if (shapeSize.NumPixels != shape.Length)
            {
                throw new System.ArgumentException($"shapeSize.NumPixels ({shapeSize.NumPixels}) != shape.Length ({shape.Length})");
            }

            this.shapeSize = shapeSize;
            this.shape = new UnmanagedValueMember<NativeArray<float>>(new NativeArray<float>(shape, Allocator.Persistent));
        }

        protected override RenderJob CreateRenderJob(
            TargetData context,
            NativeArray<PixelType> tile,
            TileSize tileSize,
            TileCoord tileCoord,
            BitmapSize bitmapSize,
            ShapePoint2dPenRendererParam param,
            NativeList<ShapePoint2dRendererPoint> points
        )
        {
            return new RenderJob(tile, tileSize, tileCoord, param, shapeSize, shape.Body, points);
        }

        /// <summary>
        /// After this call the renderer no longer owns the shape; DisposeData frees the shape and
        /// then the base class's data.
        /// </summary>
        protected override IDisposeData MoveToDisposeData()
        {
            var parentDisposeData = base.MoveToDisposeData();

            return new DisposeData(shape.MoveOut(), parentDisposeData);
        }

        private sealed class DisposeData : IDisposeData
        {
            private readonly NativeArray<float> shape;
            private readonly IDisposeData parentDisposeData;

            public DisposeData(
                NativeArray<float> shape,
                IDisposeData parentDisposeData
            )
            {
                this.shape = shape;
                this.parentDisposeData = parentDisposeData;
            }

            public void DoDispose()
            {
                shape.Dispose();

                parentDisposeData.DoDispose();
            }
        }

        [BurstCompile]
        public struct RenderJob : IJob
        {
            private const float ByteToNFactor = 1f / 255f;

            [NoAlias]
            private NativeArray<PixelType> tile;

            [ReadOnly]
            private readonly TileSize tileSize;
            [ReadOnly]
            private readonly TileCoord tileCoord;
            [ReadOnly]
            private readonly ShapePoint2dPenRendererParam param;
            [ReadOnly]
            private readonly BitmapSize shapeSize;
            [ReadOnly]
            private readonly NativeArray<float> shape;
            [ReadOnly]
            private readonly NativeList<ShapePoint2dRendererPoint> points;

            public RenderJob(
                NativeArray<PixelType> tile,
                TileSize tileSize,
                TileCoord tileCoord,
                ShapePoint2dPenRendererParam param,
                BitmapSize shapeSize,
                NativeArray<float> shape,
                NativeList<ShapePoint2dRendererPoint> points
            )
            {
                this.tile = tile;
                this.tileSize = tileSize;
                this.tileCoord = tileCoord;
                this.param = param;
                this.shapeSize = shapeSize;
                this.shape = shape;
                this.points = points;
            }

            public void Execute()
            {
                var tileRows = tileSize.y;
                var tileCols = tileSize.x;
                // The tile's origin in bitmap pixels plus 0.5 puts each sample at the pixel
                // centre, matching the coordinates of the points.
                var rowOffset = tileRows * tileCoord.row + 0.5f;
                var colOffset = tileCols * tileCoord.col + 0.5f;

                // The colour's own alpha is not read; coverage comes only from opacity, the shape
                // and the point's opacity factor.
                var color = param.color;
                var red = color.r;
                var green = color.g;
                var blue = color.b;

                var opacity = param.opacity;

                for (var row = 0; row < tileSize.y; row++)
                {
                    for (var col = 0; col < tileSize.x; col++)
                    {
                        var index = row * tileCols + col;
                        var xf = colOffset + col;
                        var yf = rowOffset + row;

                        var pos = new Vector2(xf, yf);

                        var value = tile[index];
                        var originalAlpha = value.a * ByteToNFactor;

                        var targetAlphaMultiplied = originalAlpha;
                        // Premultiplying here lets each stamp blend colour and alpha with the same
                        // linear formula.
                        var rMultiplied = value.r * ByteToNFactor * originalAlpha;
                        var gMultiplied = value.g * ByteToNFactor * originalAlpha;
                        var bMultiplied = value.b * ByteToNFactor * originalAlpha;

                        for (var i = 0; i < points.Length; ++i)
                        {
                            var subPoint = points[i];
                            var subRadius = subPoint.Radius;
                            var subPos = subPoint.Position;
                            // A pixel at distance Radius from the point maps to u or v of 0 or 1,
                            // so the shape spans twice the radius.
                            var uv = (pos - subPos) / subRadius * 0.5f + new Vector2(0.5f, 0.5f);
                            if (subPoint.Mirrored)
                            {
                                uv.x = 1f - uv.x;
                            }

                            var shapeU = Mathf.FloorToInt(uv.x * shapeSize.x);
                            var shapeV = Mathf.FloorToInt(uv.y * shapeSize.y);
                            // Only pixels inside the shape square are blended; others keep their
                            // value for this point.
                            if (shapeU >= 0 && shapeU < shapeSize.x && shapeV >= 0 && shapeV < shapeSize.y)
                            {
                                var alpha = shape[shapeV * shapeSize.x + shapeU] * subPoint.OpacityFactor;

                                var a = opacity * alpha;
                                var ar = 1f - a;

                                // Source-over with premultiplied values; on a transparent pixel,
                                // pure red at strength 0.5 gives alpha 0.5 and red 0.5, which
                                // unpremultiplies to full red.
                                targetAlphaMultiplied = targetAlphaMultiplied * ar + 1f * a;
                                rMultiplied = rMultiplied * ar + red * a;
                                gMultiplied = gMultiplied * ar + green * a;
                                bMultiplied = bMultiplied * ar + blue * a;
                            }
                        }

                        // Alpha lock keeps the original alpha while colour still blends; at
                        // original alpha 0.5 over black, a red stamp of strength 1 gives red 1 ×
                        // 2, clamped to 1, so the pixel becomes red at half alpha.
                        if (param.alphaLocked)
                        {
                            targetAlphaMultiplied = originalAlpha;
                        }

                        // Unpremultiplies, with a 0.001 floor so an alpha of zero does not divide
                        // by zero.
                        var k = 1f / Mathf.Max(targetAlphaMultiplied, 0.001f);
                        var newValue = new PixelType()
                        {
                            r = (byte)(Mathf.Clamp01(rMultiplied * k) * 255 + 0.5f),
                            g = (byte)(Mathf.Clamp01(gMultiplied * k) * 255 + 0.5f),
                            b = (byte)(Mathf.Clamp01(bMultiplied * k) * 255 + 0.5f),
                            a = (byte)(Mathf.Clamp01(targetAlphaMultiplied) * 255 + 0.5f),
                        };
                        tile[index] = newValue;
                    }
                }
            }
        }
    }
}
