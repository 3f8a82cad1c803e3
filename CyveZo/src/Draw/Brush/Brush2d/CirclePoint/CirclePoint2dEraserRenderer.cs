/*
 * Erases from one RGBA8 tile with a soft round dab per point. CreateRenderJob packs the tile, its
 * size and grid coordinate, the eraser settings and the stroke's point list into a Burst-compiled
 * RenderJob. The job's Execute lowers each pixel's alpha while keeping its straight color. Points
 * are applied one after another in list order, so overlapping dabs compound: two dabs of 0.5
 * opacity on the same pixel leave a quarter of its alpha. The job writes only to the tile array it
 * was given.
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
    public sealed class CirclePoint2dEraserRenderer
        : Point2dRendererBase<CirclePoint2dEraserRendererParam, CirclePoint2dRendererPoint, CirclePoint2dEraserRenderer.RenderJob>
    {
        /// <summary>
        /// Builds the job from the tile, its size and coordinate, the eraser settings and the
        /// points; the context and bitmap size do not enter the job.
        /// </summary>
        protected override RenderJob CreateRenderJob(
            TargetData context,
            NativeArray<PixelType> tile,
            D.TileSize tileSize,
            D.TileCoord tileCoord,
            D.BitmapSize bitmapSize,
            CirclePoint2dEraserRendererParam param,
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
        /// 円形ブラシの消しゴムレンダラー。
        /// point1dをベースにした円を連続して書く。
        /// ペンとの違いは、色を上書きするのではない事。
        /// </summary>
        [BurstCompile]
        public struct RenderJob : IJob
        {
            /// <summary>
            /// The only buffer the job writes. It is laid out row by row, so pixel (k, i) of the
            /// tile sits at i * width + k.
            /// </summary>
            [NoAlias]
            private NativeArray<PixelType> tile;

            [ReadOnly]
            private readonly D.TileSize tileSize;
            [ReadOnly]
            private readonly D.TileCoord tileCoord;
            [ReadOnly]
            private readonly CirclePoint2dEraserRendererParam param;
            [ReadOnly]
            private readonly NativeList<CirclePoint2dRendererPoint> points;

            public RenderJob(
                NativeArray<PixelType> tile,
                D.TileSize tileSize,
                D.TileCoord tileCoord,
                CirclePoint2dEraserRendererParam param,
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

                // Bitmap-space coordinate of the center of the tile's first pixel. For 256-pixel
                // tiles at column 2, the first center is x = 512.5, and pixel k = 3 sits at 515.5.
                var tilePosY = (float)tileHeight * tileCoord.row + 0.5f;
                var tilePosX = (float)tileWidth * tileCoord.col + 0.5f;

                var opacityParam = param.opacity;

                // Like the pen, the eraser reads each point's own Radius.
                var hardness = param.hardness;

                // Every point visits every pixel of the tile; pixels at or beyond a dab's radius
                // get zero opacity, so erasing leaves them as they were.
                for (var j = 0; j < points.Length; ++j)
                {
                    var point = points[j];
                    var pointPos = point.Position;
                    var radius = point.Radius;

                    for (var i = 0; i < tileSize.y; ++i)
                    {
                        for (var k = 0; k < tileSize.x; ++k)
                        {
                            var tilePosIndex = i * tileWidth + k;

                            var texturePosX = tilePosX + k;
                            var texturePosY = tilePosY + i;

                            var textureDelta = new Vector2(texturePosX, texturePosY) - pointPos;

                            // Distance from the dab center in units of radius: 0 at the center, 1
                            // on the rim.
                            var normalizedLen = textureDelta.magnitude / radius;

                            // Linear falloff that stays at full strength in an inner core and
                            // ramps to zero at the rim. With radius 10 and hardness 0.5, a pixel 2
                            // away gives 0.8 / 0.5 clamped to 1, one 8 away gives 0.2 / 0.5 = 0.4,
                            // and one 10 or more away gives 0.
                            var outOpacity = Mathf.Clamp01((1 - normalizedLen) / (1 - hardness));
                            // OpacityFactor carries per-point strength, such as pen pressure when
                            // the event converter sets it.
                            var opacityFactor = outOpacity * point.OpacityFactor;

                            var opacity = opacityParam * opacityFactor;

                            var tileTransmittance = 1.0f - opacity;

                            // Converts the stored straight color to premultiplied form so it
                            // scales along with alpha.
                            var tileAlpha = tile[tilePosIndex].a * (1 / 255f);
                            var tileRed = tile[tilePosIndex].r * (1 / 255f) * tileAlpha;
                            var tileGreen = tile[tilePosIndex].g * (1 / 255f) * tileAlpha;
                            var tileBlue = tile[tilePosIndex].b * (1 / 255f) * tileAlpha;

                            // Erasing only scales alpha by what the dab lets through; for example,
                            // alpha 200/255 under opacity 0.5 becomes about 0.39, stored as 100.
                            var newPixelAlpha = tileAlpha * tileTransmittance;
                            // The 0.001 floor keeps the division finite when a pixel is fully
                            // erased; its premultiplied color is then 0, so the pixel ends up
                            // black at alpha 0.
                            var newPixelAlphaInv = 1f / Mathf.Max(newPixelAlpha, 0.001f);

                            // Dividing the scaled premultiplied color by the new alpha cancels the
                            // transmittance, so the straight color comes back as it was and only
                            // alpha changes.
                            var newPixelRed = Mathf.Clamp01(tileRed * tileTransmittance * newPixelAlphaInv);
                            var newPixelGreen = Mathf.Clamp01(tileGreen * tileTransmittance * newPixelAlphaInv);
                            var newPixelBlue = Mathf.Clamp01(tileBlue * tileTransmittance * newPixelAlphaInv);

                            // The byte casts round to the nearest step, so a pixel the dab does
                            // not reach keeps its value.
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
