/*
 * Paints one RGBA8 tile with a soft round dab of the brush color per point. CreateRenderJob packs
 * the tile, its size and grid coordinate, the pen settings and the point list into a
 * Burst-compiled RenderJob, whose Execute blends the color over every pixel. Blending is
 * source-over in premultiplied form, followed by a division back to straight color before the
 * bytes are stored. Points are applied in list order, so each dab composites over the result of
 * the previous ones.
 */
using System.Diagnostics.CodeAnalysis;
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Draw.BitmapFormat.RGBA8;
using static CyveZo.Editing.DrawContext;
using D = CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush2d.CirclePoint
{
    public sealed class CirclePoint2dPenRenderer
        : Point2dRendererBase<CirclePoint2dPenRendererParam, CirclePoint2dRendererPoint, CirclePoint2dPenRenderer.RenderJob>
    {
        protected override RenderJob CreateRenderJob(
            TargetData context,
            NativeArray<PixelType> tile,
            D.TileSize tileSize,
            D.TileCoord tileCoord,
            D.BitmapSize bitmapSize,
            CirclePoint2dPenRendererParam param,
            NativeList<CirclePoint2dRendererPoint> points
        )
        {
            return new RenderJob(
                tile,
                tileSize,
                tileCoord,
                param,
                points
            );
        }

        /// <summary>
        /// 円形ブラシのペンレンダラー。
        /// point1dをベースにした円を連続して書く。
        /// </summary>
        [BurstCompile]
        public struct RenderJob : IJob
        {
            /// <summary>
            /// Written in place; pixel (k, i) of the tile is at i * width + k.
            /// </summary>
            [NoAlias]
            private NativeArray<PixelType> tile;

            [ReadOnly]
            private readonly D.TileSize tileSize;
            [ReadOnly]
            private readonly D.TileCoord tileCoord;
            [ReadOnly]
            private readonly CirclePoint2dPenRendererParam param;
            [ReadOnly]
            private readonly NativeList<CirclePoint2dRendererPoint> points;

            public RenderJob(
                NativeArray<PixelType> tile,
                D.TileSize tileSize,
                D.TileCoord tileCoord,
                CirclePoint2dPenRendererParam param,
                NativeList<CirclePoint2dRendererPoint> points
            )
            {
                this.tile = tile;
                this.tileSize = tileSize;
                this.tileCoord = tileCoord;
                this.param = param;
                this.points = points;
            }

            public void Execute()
            {
                var tileHeight = tileSize.y;
                var tileWidth = tileSize.x;

                // Pixel centers in bitmap space: for 128-pixel tiles, tile row 1 starts at y =
                // 128.5.
                var tilePosY = (float)tileHeight * tileCoord.row + 0.5f;
                var tilePosX = (float)tileWidth * tileCoord.col + 0.5f;

                // For each point the loop covers the whole tile; pixels at or beyond the radius
                // get opacity 0, so no paint is added to them.
                for (var j = 0; j < points.Length; ++j)
                {
                    var point = points[j];

                    var radius = point.Radius;
                    var opacityParam = param.opacity;
                    var hardness = param.hardness;

                    // Only the red, green and blue channels of the brush color are read; the
                    // source alpha is fixed at 1 below, so color.a has no effect here.
                    var red = param.color.r;
                    var green = param.color.g;
                    var blue = param.color.b;

                    var pointPos = point.Position;

                    for (var i = 0; i < tileSize.y; ++i)
                    {
                        for (var k = 0; k < tileSize.x; ++k)
                        {
                            var tilePosIndex = i * tileWidth + k;

                            var texturePosX = tilePosX + k;
                            var texturePosY = tilePosY + i;

                            var textureDelta = new Vector2(texturePosX, texturePosY) - pointPos;

                            var normalizedLen = textureDelta.magnitude / radius;

                            // Same ramp as the eraser: full strength inside the core set by
                            // hardness, zero at and past the rim, then scaled by the point's
                            // OpacityFactor.
                            var outOpacity =
                                Mathf.Clamp01((1 - normalizedLen) / (1 - hardness)) * point.OpacityFactor;

                            var opacity = opacityParam * outOpacity;

                            var tileTransmittance = 1.0f - opacity;

                            // Premultiplies the stored color by its alpha so it can be blended
                            // with the source.
                            var tileAlpha = tile[tilePosIndex].a * (1 / 255f);
                            var tileRed = tile[tilePosIndex].r * (1 / 255f) * tileAlpha;
                            var tileGreen = tile[tilePosIndex].g * (1 / 255f) * tileAlpha;
                            var tileBlue = tile[tilePosIndex].b * (1 / 255f) * tileAlpha;

                            var srcAlpha = 1;

                            // Source-over alpha is the old alpha that passes through plus the
                            // dab's coverage; a transparent pixel under opacity 0.5 gets alpha
                            // 0.5.
                            var newPixelAlpha = tileAlpha * tileTransmittance + srcAlpha * opacity;
                            // Clamping the divisor to 0.001 avoids dividing by zero where both the
                            // old alpha and the opacity are 0.
                            var newPixelAlphaInv = 1f / Mathf.Max(newPixelAlpha, 0.001f);

                            // The premultiplied blend divided by the new alpha yields straight
                            // color. Painting pure red at opacity 0.5 over a transparent pixel
                            // gives (0 + 1 * 0.5) / 0.5 = 1, stored as 255 with alpha 128.
                            var newPixelRed = Mathf.Clamp01((tileRed * tileTransmittance + red * opacity) * newPixelAlphaInv);
                            var newPixelGreen = Mathf.Clamp01((tileGreen * tileTransmittance + green * opacity) * newPixelAlphaInv);
                            var newPixelBlue = Mathf.Clamp01((tileBlue * tileTransmittance + blue * opacity) * newPixelAlphaInv);

                            // The byte casts round to the nearest step.
                            var newPixel = new PixelType
                            {
                                r = (byte)(newPixelRed * 255f + 0.5f),
                                g = (byte)(newPixelGreen * 255f + 0.5f),
                                b = (byte)(newPixelBlue * 255f + 0.5f),
                                a = (byte)(newPixelAlpha * 255f + 0.5f),
                            };

                            tile[tilePosIndex] = newPixel;
                        }
                    }
                }

            }
        }
    }
}
