/*
 * Erases with a stamp shape. For each tile, a Burst job visits every pixel and, for each point
 * whose shape footprint covers it, multiplies the premultiplied colour and alpha by one minus the
 * stamp's strength. The shape is copied into persistent native memory at construction and passed
 * to every job. MoveToDisposeData hands it, with the base class's disposables, to a DisposeData
 * that frees both.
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
    /// Stroke settings plus eraser strength and the alpha-lock flag; only StrokeParam is exposed
    /// through the interface.
    /// </summary>
    public readonly struct ShapePoint2dEraserRendererParam : IBrushParam<ShapePoint2dRendererStrokeParam>
    {
        public readonly ShapePoint2dRendererStrokeParam strokeParam;
        public readonly float opacity;
        public readonly bool alphaLocked;

        public ShapePoint2dRendererStrokeParam StrokeParam => strokeParam;

        public ShapePoint2dEraserRendererParam(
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
            this.opacity = opacity;
            this.alphaLocked = alphaLocked;
        }
    }

    public sealed class ShapePoint2dEraserRenderer : Point2dRendererBase<ShapePoint2dEraserRendererParam, ShapePoint2dRendererPoint, ShapePoint2dEraserRenderer.RenderJob>
    {
        private readonly BitmapSize shapeSize;
        /// <summary>
        /// Row-major shape coverage values, shapeSize.x wide, held in native memory so Burst jobs
        /// can read them.
        /// </summary>
        private readonly UnmanagedValueMember<NativeArray<float>> shape;

        public ShapePoint2dEraserRenderer(BitmapSize shapeSize, float[] shape)
        {
            // A matching length keeps each index computed in RenderJob inside the array.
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
            ShapePoint2dEraserRendererParam param,
            NativeList<ShapePoint2dRendererPoint> points
        )
        {
            return new RenderJob(tile, tileSize, tileCoord, param, shapeSize, shape.Body, points);
        }

        /// <summary>
        /// Moving the shape out leaves this renderer without ownership; the returned object frees
        /// the shape first and then whatever the base class handed over.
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
            /// <summary>
            /// Maps a byte channel 0 to 255 onto 0 to 1.
            /// </summary>
            private const float ByteToNFactor = 1f / 255f;

            [NoAlias]
            private NativeArray<PixelType> tile;

            [ReadOnly]
            private readonly TileSize tileSize;
            [ReadOnly]
            private readonly TileCoord tileCoord;
            [ReadOnly]
            private readonly ShapePoint2dEraserRendererParam param;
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
                ShapePoint2dEraserRendererParam param,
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
                // Adds the tile's origin in bitmap pixels plus 0.5, so each pixel is sampled at
                // its centre; for example, row 0 of tile row 2 with 256-pixel tiles samples y =
                // 512.5.
                var rowOffset = tileRows * tileCoord.row + 0.5f;
                var colOffset = tileCols * tileCoord.col + 0.5f;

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

                        // Colour is premultiplied by alpha here so that erasing can scale all four
                        // channels by the same factor.
                        var rMultiplied = value.r * ByteToNFactor * originalAlpha;
                        var gMultiplied = value.g * ByteToNFactor * originalAlpha;
                        var bMultiplied = value.b * ByteToNFactor * originalAlpha;
                        var aMultiplied = originalAlpha;

                        for (var i = 0; i < points.Length; ++i)
                        {
                            var subPoint = points[i];
                            var subRadius = subPoint.Radius;
                            var subPos = subPoint.Position;
                            // Maps the square of ±Radius around the point onto shape coordinates 0
                            // to 1; with radius 10, a pixel 5 units to the right gets u = 0.75.
                            var uv = (pos - subPos) / subRadius * 0.5f + new Vector2(0.5f, 0.5f);
                            // Mirrored points flip the shape horizontally.
                            if (subPoint.Mirrored)
                            {
                                uv.x = 1f - uv.x;
                            }

                            var shapeU = Mathf.FloorToInt(uv.x * shapeSize.x);
                            var shapeV = Mathf.FloorToInt(uv.y * shapeSize.y);
                            // Pixels outside the shape square are left alone; u of exactly 1 gives
                            // an index equal to the width and is excluded.
                            if (shapeU >= 0 && shapeU < shapeSize.x && shapeV >= 0 && shapeV < shapeSize.y)
                            {
                                var alpha = shape[shapeV * shapeSize.x + shapeU] * subPoint.OpacityFactor;

                                // Stamps compound by multiplying the remaining amount; two stamps
                                // of strength 0.5 each leave 0.25 of the original.
                                var a = opacity * alpha;
                                var ar = 1f - a;

                                aMultiplied *= ar;
                                rMultiplied *= ar;
                                gMultiplied *= ar;
                                bMultiplied *= ar;
                            }
                        }

                        // Under alpha lock, alpha is restored but the premultiplied colour keeps
                        // its reduction, so after unpremultiplying the colour darkens; at alpha 1
                        // and strength 0.5, each channel halves.
                        if (param.alphaLocked)
                        {
                            aMultiplied = originalAlpha;
                        }

                        // Unpremultiplies the colour; the 0.001 floor avoids dividing by zero, and
                        // a fully erased pixel gets zero colour.
                        var k = 1f / Mathf.Max(aMultiplied, 0.001f);
                        // Adding 0.5 before the byte cast rounds to the nearest value.
                        var newValue = new PixelType()
                        {
                            r = (byte)(Mathf.Clamp01(rMultiplied * k) * 255 + 0.5f),
                            g = (byte)(Mathf.Clamp01(gMultiplied * k) * 255 + 0.5f),
                            b = (byte)(Mathf.Clamp01(bMultiplied * k) * 255 + 0.5f),
                            a = (byte)(Mathf.Clamp01(aMultiplied) * 255 + 0.5f),
                        };
                        tile[index] = newValue;
                    }
                }
            }
        }
    }
}
