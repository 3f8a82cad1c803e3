/*
 * Lowers the alpha of RGBA8 texture tiles wherever a 3D brush stroke touches the painted surface.
 * Each texel is traced to its world position and normal through the UV-to-world map. Each stroke
 * point that faces that surface and reaches it within its depth band samples a shape mask and
 * scales the texel down. The constructor copies the mask into a persistent native array and
 * CreateRenderJob hands it to every job. MoveToDisposeData chains that array with the base class's
 * dispose data so that one DoDispose call releases both.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Editing;

namespace CyveZo.Draw.Brush.Brush3d.ShapePoint
{
    public sealed class ShapePoint3dEraserRenderer :
        Point3dRendererBase<ShapePoint3dEraserRendererParam, ShapePoint3dRendererPoint, ShapePoint3dEraserRenderer.RenderJob>
    {
        /// <summary>
        /// Runs over a single tile and writes the result back into the same tile array, which is
        /// the only field the job writes.
        /// </summary>
        [BurstCompile]
        public struct RenderJob : IJob
        {
            /// <summary>
            /// A texel counts as inside a point's reach when its signed depth x along the brush
            /// direction lies in (-radius, depth_eps), so texels up to 0.01 in front of the point
            /// are still erased.
            /// </summary>
            private const float depth_eps = 0.01f;
            private const float alpha_eps = 0.001f;
            private const float byte_to_01 = 1f / 255f;
            
            [NoAlias] private NativeArray<PixelType> tile;
            [ReadOnly] private readonly TileSize tileSize;
            [ReadOnly] private readonly TileCoord tileCoord;
            [ReadOnly] private readonly BitmapSize bitmapSize;
            [ReadOnly] private readonly NativeArray<UvWorldElement> uvWorldMap;
            /// <summary>
            /// Only opacity and alphaLocked are read inside the job.
            /// </summary>
            [ReadOnly] private readonly ShapePoint3dEraserRendererParam param;
            [ReadOnly] private readonly BitmapSize shapeSize;
            [ReadOnly] private readonly NativeArray<float> shape;
            [ReadOnly] private readonly NativeList<ShapePoint3dRendererPoint> points;

            public RenderJob(
                NativeArray<PixelType> tile, TileSize tileSize, TileCoord tileCoord, BitmapSize bitmapSize,
                NativeArray<UvWorldElement> uvWorldMap, ShapePoint3dEraserRendererParam param,
                BitmapSize shapeSize, NativeArray<float> shape, NativeList<ShapePoint3dRendererPoint> points)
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

            /// <summary>
            /// Tile-local coordinates are offset into whole-bitmap coordinates to index uvWorldMap,
            /// so bitmapSize.x must be the map's row width. For example, with 64x64 tiles and
            /// tileCoord row 2, col 1, tile texel (0,0) reads uvWorldMap at row 128, col 64.
            /// </summary>
            public void Execute()
            {
                int dataNumRows = tileSize.y;
                int dataNumCols = tileSize.x;
                int tileColOffset = dataNumCols * tileCoord.col;
                int tileRowOffset = dataNumRows * tileCoord.row;
                
                for (int row = 0; row < dataNumRows; ++row)
                {
                    for (int col = 0; col < dataNumCols; ++col)
                    {
                        PixelType orig = tile[row * dataNumCols + col];
                        Vector4 origColor = new Vector4(
                            orig.r * byte_to_01, orig.g * byte_to_01,
                            orig.b * byte_to_01, orig.a * byte_to_01);
                        
                        int cc = tileColOffset + col;
                        int rr = tileRowOffset + row;
                        UvWorldElement fragInfo = uvWorldMap[rr * bitmapSize.x + cc];
                        Vector4 blend = ProcessPixel(fragInfo, origColor, param.opacity);
                        
                        // Channels are scaled back from 0..1 to bytes with rounding to nearest, so
                        // an unaffected texel keeps its original byte values.
                        tile[row * dataNumCols + col] = new PixelType(
                            (byte)Mathf.RoundToInt(blend.x * 255), (byte)Mathf.RoundToInt(blend.y * 255),
                            (byte)Mathf.RoundToInt(blend.z * 255), (byte)Mathf.RoundToInt(blend.w * 255));
                    }
                }
            }

            /// <summary>
            /// Maps -1..1 to 0..1, turning a radius-normalised offset into a shape-mask coordinate.
            /// </summary>
            private float to_tex_coord(float x) => x * 0.5f + 0.5f;

            /// <summary>
            /// Folds every point in list order into one running alpha and a premultiplied colour,
            /// and each hit scales both by (1 - strength). Because both scale together,
            /// unpremultiplying at the end returns the original colour while alpha shrinks. For
            /// example, alpha 0.8 hit twice with strength 0.5 ends at 0.2.
            /// </summary>
            private Vector4 ProcessPixel(UvWorldElement frag_info, Vector4 origColor, float opacity)
            {
                Vector3 pixel_pos = frag_info.worldPosition;
                Vector3 pixel_nrm = frag_info.worldNormal;

                float origAlpha = origColor[3];
                float alpha = origAlpha;
                Vector3 premulColor = new Vector3(origColor.x, origColor.y, origColor.z) * origAlpha;
                
                for (int pointIndex = 0; pointIndex < points.Length; ++pointIndex)
                {
                    ShapePoint3dRendererPoint point = points[pointIndex];

                    float radius = point.Radius;
                    float invRadius = 1.0f / radius;

                    Vector3 p = point.Position;
                    Vector3 o = point.Direction;
                
                    // Points whose direction points against the surface normal are ignored.
                    if (Vector3.Dot(o, pixel_nrm) < 0) continue;

                    // x is the texel's signed distance from the point along its direction, and the
                    // texel is skipped outside the depth band described at depth_eps.
                    Vector3 q = pixel_pos - p;
                    float x = Vector3.Dot(q, o);
                    if (x >= depth_eps || -x >= radius) continue;
                    
                    // Brush frame built from world up; a direction parallel to up falls back to
                    // world forward.
                    Vector3 o0 = Vector3.Cross(Vector3.up, point.Direction).normalized;
                    if (o0 == Vector3.zero) o0 = Vector3.Cross(Vector3.forward, point.Direction).normalized;
                    // o0 and o1 together with the direction form the frame in which the shape mask
                    // is laid out across the surface.
                    Vector3 o1 = Vector3.Cross(o0, point.Direction).normalized;

                    Vector3 xo = o * x;
                    // yo is the part of the offset perpendicular to the direction. Each of its
                    // components is divided by the radius, shifted into 0..1, scaled to a mask
                    // column or row, floored and clamped. For example, with shapeSize.x 32 and
                    // Dot(yo,o0) = 0.5·radius, the column is floor(0.75·32) = 24.
                    Vector3 yo = q - xo;
                    int s0 = Mathf.Clamp(
                        Mathf.FloorToInt(to_tex_coord(Vector3.Dot(yo, o0) * invRadius) * shapeSize.x),
                        0, shapeSize.x - 1);
                    int s1 = Mathf.Clamp(
                        Mathf.FloorToInt(to_tex_coord(Vector3.Dot(yo, o1) * invRadius) * shapeSize.y),
                        0, shapeSize.y - 1);
                
                    // Mirrored points read the mask flipped left to right.
                    if (point.Mirrored) s0 = shapeSize.x - 1 - s0;
                    // The mask is stored row-major with width shapeSize.x.
                    float shapeValue = shape[s1 * shapeSize.x + s0] * point.OpacityFactor;
                    // Depth falloff is sqrt(1 - depth/radius). At depth 0.75·radius this gives
                    // sqrt(0.25) = 0.5, and it is clamped to 1 for texels slightly in front of the
                    // point.
                    float strength = opacity * Mathf.Sqrt(Mathf.Clamp01(1 - -x * invRadius)) * shapeValue;
                    float rest = 1 - strength;

                    alpha *= rest;
                    premulColor = rest * premulColor;
                }

                // The floor on the divisor avoids dividing by zero once alpha has dropped to about
                // zero, and the colour is clamped into 0..1.
                float alphaVal = Mathf.Max(alpha, alpha_eps);
                Vector3 color = Vector3.Min(Vector3.Max(premulColor / alphaVal, Vector3.zero), Vector3.one);

                // With alpha locked, the colour computed above is kept but the texel's alpha is
                // restored, so nothing becomes transparent.
                if (param.alphaLocked) alpha = origAlpha;
                
                return new Vector4(color.x, color.y, color.z, alpha);
            }
        }

        private readonly BitmapSize shapeSize;
        /// <summary>
        /// The shape mask is held in native memory so the job can read it, and it is owned by this
        /// renderer until it is moved out for disposal.
        /// </summary>
        private readonly UnmanagedValueMember<NativeArray<float>> shape;

        /// <summary>
        /// The shape must hold exactly shapeSize.NumPixels values in row-major order, otherwise an
        /// ArgumentException is thrown before any native memory is allocated.
        /// </summary>
        public ShapePoint3dEraserRenderer(BitmapSize shapeSize, float[] shape)
        {
            if (shapeSize.NumPixels != shape.Length)
            {
                throw new System.ArgumentException(
                    $"shapeSize.NumPixels ({shapeSize.NumPixels}) != shape.Length ({shape.Length})");
            }
            this.shapeSize = shapeSize;
            this.shape = new UnmanagedValueMember<NativeArray<float>>(
                new NativeArray<float>(shape, Allocator.Persistent));
        }

        protected override RenderJob CreateRenderJob(
            DrawContext.TargetData context, NativeArray<PixelType> tile, TileSize tileSize, TileCoord tileCoord, BitmapSize bitmapSize,
            ShapePoint3dEraserRendererParam param, NativeList<ShapePoint3dRendererPoint> points)
        {
            // The job reads its world positions and normals from this context's generated
            // UvWorldMap.
            var info3d = context.Info3dGenerated;

            return new RenderJob(
                tile, tileSize, tileCoord, bitmapSize, info3d.UvWorldMap,
                param, shapeSize, shape.Body, points);
        }

        /// <summary>
        /// Holds the shape array and the base class's dispose data, so that both can be released
        /// later by one DoDispose call.
        /// </summary>
        private sealed class DisposeData : IDisposeData
        {
            private readonly NativeArray<float> shape;
            private readonly IDisposeData parentDisposeData;
            public DisposeData(NativeArray<float> shape, IDisposeData parentDisposeData)
            {
                this.shape = shape;
                this.parentDisposeData = parentDisposeData;
            }
            public void DoDispose()
            {
                // The shape array is released first, then the base class's resources.
                shape.Dispose();
                parentDisposeData.DoDispose();
            }
        }
        
        protected override IDisposeData MoveToDisposeData()
        {
            // The base class's data is taken first, and the shape array is then moved out of this
            // renderer into the new DisposeData.
            var parentData = base.MoveToDisposeData();
            return new DisposeData(shape.MoveOut(), parentData);
        }
    }
}
