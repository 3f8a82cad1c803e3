/*
 * Builds a per-pixel map the size of a viewport, telling for each pixel which mesh triangle is
 * nearest to the camera there, with its interpolated world position, normal and UV.
 * GenerateProjWorldMap first schedules one job that multiplies every vertex by the view-projection
 * matrix into a temporary clip-space buffer. It then schedules sixteen fill jobs that depend on
 * that job, each clearing and rasterizing every triangle into its own rectangle of the map.
 * Because the rectangles do not overlap, the jobs write through the shared map pointer in parallel
 * without touching each other's pixels. The call blocks until all jobs finish and frees the
 * temporary buffer even when an exception is thrown.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush3d
{
    /// <summary>
    /// One map pixel. Besides the surface sample, it carries two per-face ratios: the covering
    /// triangle's world area to UV area, and its world area to pixel area. depth is the
    /// interpolated normalized-device depth used for the nearest-wins test.
    /// </summary>
    public readonly struct ProjWorldElement
    {
        /// <summary>
        /// faceId for pixels that no triangle covers.
        /// </summary>
        public const int faceIdNull=-1;

        public readonly int faceId;
        public readonly Vector3 worldPos;
        public readonly Vector3 worldNormal;
        public readonly float worldUvRatio;
        public readonly float worldViewportRatio;
        public readonly Vector2 uvPos;
        public readonly float depth;

        public ProjWorldElement(int faceId, Vector3 worldPos, Vector3 worldNormal, float worldUvRatio, float worldViewportRatio, Vector2 uvPos, float depth)
        {
            this.faceId = faceId;
            this.worldPos = worldPos;
            this.worldNormal = worldNormal;
            this.worldUvRatio = worldUvRatio;
            this.worldViewportRatio = worldViewportRatio;
            this.uvPos = uvPos;
            this.depth = depth;
        }
    }

    public static class ProjWorldMapUtil
    {
        /// <summary>
        /// The map is split into FillDivision × FillDivision rectangles, with one fill job each.
        /// </summary>
        const int FillDivision = 4;

        /// <summary>
        /// map must hold size.x × size.y elements in row-major order (index y × width + x). vp
        /// takes mesh vertex positions straight to clip space, and the projection job waits on
        /// dependency.
        /// </summary>
        public static unsafe void GenerateProjWorldMap(NativeArray<ProjWorldElement> map, BitmapSize size, NativeMesh mesh, Matrix4x4 vp,JobHandle dependency=default)
        {
            var projVertPos = new NativeArray<Vector4>(
                mesh.BorrowedBody.vertices.Length,
                Allocator.TempJob, 
                NativeArrayOptions.UninitializedMemory);
            try
            {
                var vertexProjectionJob = new VertexProjectionJob
                (
                    projVertPos,
                    mesh.BorrowedBody,
                    vp);
                var vertexProjection = IJobExtensions.Schedule(vertexProjectionJob, dependency);
                
                // Integer division, with the last column and row of rectangles taking the
                // remainder: a width of 1030 gives 257-wide rectangles at 0, 257 and 514, and a
                // last one from 771 to 1030.
                int tileWidth = size.x / FillDivision;
                int tileHeight = size.y / FillDivision;

                var fillJobs = new JobHandle[FillDivision * FillDivision];
                for(int ty = 0; ty < FillDivision; ty++)
                {
                    for(int tx = 0; tx < FillDivision; tx++)
                    {
                        int destinationMinX = tx * tileWidth;
                        int destinationMinY = ty * tileHeight;
                        int destinationMaxX = (tx == FillDivision - 1) ? size.x : (tx + 1) * tileWidth;
                        int destinationMaxY = (ty == FillDivision - 1) ? size.y : (ty + 1) * tileHeight;
                    
                        var fillJob = new FillJob
                        (
                            (ProjWorldElement*) map.GetUnsafePtr(),
                            size,
                            mesh.BorrowedBody,
                            projVertPos,
                            destinationMinX,
                            destinationMinY,
                            destinationMaxX,
                            destinationMaxY
                        );

                        fillJobs[ty * FillDivision + tx] = IJobExtensions.Schedule(fillJob, vertexProjection);    
                    }   
                }
                // This wait has to finish before the finally block disposes projVertPos, which the
                // fill jobs read.
                using var jobs = new NativeArray<JobHandle>(fillJobs, Allocator.TempJob);
                JobHandle.CombineDependencies(jobs).Complete();
            }
            finally
            {
                projVertPos.Dispose();
            }
        }   

        /// <summary>
        /// Stores clip-space coordinates, with w not yet divided out, for each vertex, indexed like
        /// mesh.vertices.
        /// </summary>
        [BurstCompile(FloatPrecision = FloatPrecision.High)]
        private struct VertexProjectionJob : IJob
        {
            [NoAlias]
            private NativeArray<Vector4> projVertPos;
            [ReadOnly]
            private readonly NativeMesh.Body mesh;
            [ReadOnly]
            private readonly Matrix4x4 vp;
            
            public VertexProjectionJob(NativeArray<Vector4> projVertPos,NativeMesh.Body mesh,Matrix4x4 vp)
            {
                this.projVertPos = projVertPos;
                this.mesh = mesh;
                this.vp = vp;
            }
            public void Execute()
            {
                for(int vi = 0; vi < mesh.vertices.Length; vi++)
                {
                    var vPos = mesh.vertices[vi].position;
                    var vPosF32x4 = new Vector4(vPos.x, vPos.y, vPos.z, 1.0f);
                    projVertPos[vi] = vp * vPosF32x4;
                }
            }
        }
        /// <summary>
        /// Writes only pixels inside its destination rectangle, through a raw pointer so several
        /// instances can share the map.
        /// </summary>
        [BurstCompile(FloatPrecision = FloatPrecision.High)]
        private struct FillJob : IJob
        {
            [NativeDisableUnsafePtrRestriction]
            private readonly unsafe ProjWorldElement* map;
            [ReadOnly]
            private readonly BitmapSize size;
            [ReadOnly]
            private readonly NativeMesh.Body mesh;
            [ReadOnly]
            private readonly NativeArray<Vector4> projVertPos;
            [ReadOnly]
            private readonly int destinationMinX, destinationMinY, destinationMaxX, destinationMaxY;

            public unsafe FillJob(ProjWorldElement* map,BitmapSize size,NativeMesh.Body mesh,NativeArray<Vector4> projVertPos,int destinationMinX,int destinationMinY,int destinationMaxX,int destinationMaxY)
            {
                this.map = map;
                this.size = size;
                this.mesh = mesh;
                this.projVertPos = projVertPos;
                this.destinationMinX = destinationMinX;
                this.destinationMinY = destinationMinY;
                this.destinationMaxX = destinationMaxX;
                this.destinationMaxY = destinationMaxY;
            }
            public unsafe void Execute()
            {
                for(int py = destinationMinY; py < destinationMaxY; py++)
                {
                    for(int px = destinationMinX; px < destinationMaxX; px++)
                    {
                        // Resets pixels to no face with depth 1.001, above the largest accepted
                        // depth of 1, so the first covering triangle always passes the depth test.
                        map[py * size.x + px] = new ProjWorldElement(ProjWorldElement.faceIdNull, Vector3.zero, Vector3.up, 1.0f, 1.0f, Vector2.zero, 1.001f);
                    }
                }
                
                // Every job rasterizes every face, limited to its own rectangle.
                for(int fi = 0; fi < mesh.faces.Length; fi++)
                {
                    FillTriangleProjWorld(fi);
                }
            }

            /// <summary>
            /// Maps normalized device coordinates to pixels with y flipped and a half-pixel shift:
            /// for width 100, x = −1 gives 0.5 and x = 1 gives 100.5, and y = 1 gives 0.5, the top
            /// row.
            /// </summary>
            static Vector2 to_pixel_scale_f32x2(Vector2 p,Vector2 size)
            {
                Vector2 half_scl=new Vector2(0.5f,-0.5f);
                Vector2 half=new Vector2(0.5f,0.5f);
                Vector2 center=new Vector2(0.5f,0.5f);
                return (p*half_scl+half)*size+center;
            }

            /// <summary>
            /// 2D cross product, which is twice the signed area of the triangle spanned by a and b;
            /// for example, a = (1,0) and b = (0,1) give 1.
            /// </summary>
            static float Perp( Vector2 a, Vector2 b )
            {
                // Dot( a, (-Perpendicular( b )) )
                return a.x * b.y - a.y * b.x;
            }

            private unsafe void FillTriangleProjWorld(int faceId)
            {
                Face face=mesh.faces[faceId];
                int v0i=face.v0i;
                int v1i=face.v1i;
                int v2i=face.v2i;
                Vertex v0=mesh.vertices[v0i];
                Vertex v1=mesh.vertices[v1i];
                Vertex v2=mesh.vertices[v2i];

                // Clip w is kept for the perspective-correct interpolation further down.
                float v0w=projVertPos[v0i].w;
                float v1w=projVertPos[v1i].w;
                float v2w=projVertPos[v2i].w;

                Vector4 wProjVertPos0=projVertPos[v0i]/v0w;
                Vector4 wProjVertPos1=projVertPos[v1i]/v1w;
                Vector4 wProjVertPos2=projVertPos[v2i]/v2w;

                Vector2 f32ViewportSize=new Vector2
                (
                 size.x,
                 size.y
                );

                // CHECK: depth が -1~1 以外のものに関してスキップする実装
                float wProjVertPos0Depth=wProjVertPos0.z;
                float wProjVertPos1Depth=wProjVertPos1.z;
                float wProjVertPos2Depth=wProjVertPos2.z;

                // The whole face is skipped when any vertex depth lies outside −1..1, because
                // triangles are not clipped.
                if
                (
                    !(
                        -1<=wProjVertPos0Depth&&wProjVertPos0Depth<=1&&
                        -1<=wProjVertPos1Depth&&wProjVertPos1Depth<=1&&
                        -1<=wProjVertPos2Depth&&wProjVertPos2Depth<=1
                    )
                )
                {
                    return;
                }


                Vector2 wProjVertPos0Pix = to_pixel_scale_f32x2(new Vector2(wProjVertPos0.x,wProjVertPos0.y), f32ViewportSize);
                Vector2 wProjVertPos1Pix = to_pixel_scale_f32x2(new Vector2(wProjVertPos1.x,wProjVertPos1.y), f32ViewportSize);
                Vector2 wProjVertPos2Pix = to_pixel_scale_f32x2(new Vector2(wProjVertPos2.x,wProjVertPos2.y), f32ViewportSize);
                Vector3 v0WPos = v0.position;
                Vector3 v1WPos = v1.position;
                Vector3 v2WPos = v2.position;
                Vector3 v0WposNormal = v0.normal;
                Vector3 v1WposNormal = v1.normal;
                Vector3 v2WposNormal = v2.normal;

                Vector2 relevantVpos10Pix=wProjVertPos1Pix - wProjVertPos0Pix;
                Vector2 relevantVpos21Pix=wProjVertPos2Pix - wProjVertPos1Pix;
                Vector2 relevantVpos02Pix=wProjVertPos0Pix - wProjVertPos2Pix;

                Vector2 v0Uv = v0.uv;
                Vector2 v1Uv = v1.uv;
                Vector2 v2Uv = v2.uv;

                // The cross-product magnitude and Perp both give twice the area, so their ratio is
                // the world-to-UV area ratio: world legs of 2 and 2 (4) over UV legs of 0.5 and
                // 0.5 (0.25) give 16.
                float worldSurfaceArea = Vector3.Cross(v1WPos - v0WPos, v2WPos - v0WPos).magnitude;
                float faceSurfaceArea = Mathf.Abs( Perp( v1Uv - v0Uv, v2Uv - v0Uv ) );
                
                var faceRelevantVPosAreaSigned=Perp
                (
                 wProjVertPos1Pix - wProjVertPos0Pix,
                 wProjVertPos2Pix - wProjVertPos0Pix
                );
                var faceRelevantVPosArea=Mathf.Abs(faceRelevantVPosAreaSigned);
                // Dividing each edge cross product by the negated signed area yields barycentric
                // weights that are 1 at their own vertex and valid for either winding, so back
                // faces are rasterized too.
                var faceRelevantVPosArea_divisor = -1.0f / faceRelevantVPosAreaSigned;

                var worldUvRatio=worldSurfaceArea / faceSurfaceArea;
                var worldViewportRatio=worldSurfaceArea / faceRelevantVPosArea;

                var pixXBeginF = Mathf.Min
                (
                 Mathf.Min(wProjVertPos0Pix.x,wProjVertPos1Pix.x),
                 wProjVertPos2Pix.x
                );
                var pixYBeginF = Mathf.Min
                (
                 Mathf.Min(wProjVertPos0Pix.y,wProjVertPos1Pix.y),
                 wProjVertPos2Pix.y
                );

                var pixXEndF = Mathf.Max
                (
                 Mathf.Max(wProjVertPos0Pix.x,wProjVertPos1Pix.x),
                 wProjVertPos2Pix.x
                );
                var pixYEndF = Mathf.Max
                (
                 Mathf.Max(wProjVertPos0Pix.y,wProjVertPos1Pix.y),
                 wProjVertPos2Pix.y
                );

                // Pixel bounds are widened by one pixel, clamped to the viewport, then narrowed to
                // this job's rectangle.
                int pixXBegin_Inclu = (int) Mathf.Clamp(pixXBeginF - 1.0f,0.0f,f32ViewportSize.x);
                int pixYBegin_Inclu = (int) Mathf.Clamp(pixYBeginF - 1.0f,0.0f,f32ViewportSize.y);
                int pixXEnd_Exclu = (int) Mathf.Clamp(pixXEndF + 1.0f,0.0f,f32ViewportSize.x);
                int pixYEnd_Exclu = (int) Mathf.Clamp(pixYEndF + 1.0f,0.0f,f32ViewportSize.y);

                pixXBegin_Inclu=Mathf.Max(pixXBegin_Inclu,destinationMinX);
                pixYBegin_Inclu=Mathf.Max(pixYBegin_Inclu,destinationMinY);
                pixXEnd_Exclu=Mathf.Min(pixXEnd_Exclu,destinationMaxX);
                pixYEnd_Exclu=Mathf.Min(pixYEnd_Exclu,destinationMaxY);

                for( int pixY=pixYBegin_Inclu;pixY<pixYEnd_Exclu;pixY++ )
                {
                    for(int pixX = pixXBegin_Inclu; pixX < pixXEnd_Exclu; pixX++)
                    {
                        // Sampled at pixel centres.
                        Vector2 relevantPixPos=new Vector2(pixX+0.5f,pixY+0.5f);
                        Vector2 wrPixCoord0=relevantPixPos - wProjVertPos0Pix;
                        Vector2 wrPixCoord1=relevantPixPos - wProjVertPos1Pix;
                        Vector2 wrPixCoord2=relevantPixPos - wProjVertPos2Pix;

                        float relevantCross0 = Perp(wrPixCoord1, relevantVpos21Pix);
                        float relevantCross1 = Perp(wrPixCoord2, relevantVpos02Pix);
                        float relevantCross2 = Perp(wrPixCoord0, relevantVpos10Pix);

                        // 重心座標 (合計は 1.0f)
                        float barycentric0=relevantCross0*faceRelevantVPosArea_divisor;
                        float barycentric1=relevantCross1*faceRelevantVPosArea_divisor;
                        float barycentric2=relevantCross2*faceRelevantVPosArea_divisor;

                        // All weights being non-negative means the pixel is inside the face or on
                        // an edge, so pixels on a shared edge can be claimed by both faces, and
                        // the depth test settles which one keeps them.
                        if
                        (
                         barycentric0>=0.0f&&
                         barycentric1>=0.0f&&
                         barycentric2>=0.0f
                        )
                        {
                            ProjWorldElement wProjWorldDepthElement= map[pixY * size.x + pixX];

                            // Depth is interpolated with the plain screen weights, matching how
                            // normalized-device depth varies across the screen.
                            float depth=barycentric0 * wProjVertPos0Depth + barycentric1 * wProjVertPos1Depth + barycentric2 * wProjVertPos2Depth;

                            const float depthMin=-1.0f;
                            const float depthMax=1.0f;
                            // Using <= lets a later face at equal depth replace an earlier one.
                            if(depthMin<=depth && depth<=depthMax && depth<=wProjWorldDepthElement.depth)
                            {
                                // パースペクティブ補正した補間
                                float wRatio0=barycentric0 / v0w;
                                float wRatio1=barycentric1 / v1w;
                                float wRatio2=barycentric2 / v2w;
                                // Weights are divided by each vertex's clip w and renormalized, so
                                // position, normal and UV follow the surface rather than the
                                // screen; the blended normal is then normalized again.
                                float mixed=1.0f/(wRatio0 + wRatio1 + wRatio2);

                                Vector3 wPos=(wRatio0*v0WPos+wRatio1*v1WPos+wRatio2*v2WPos)*mixed;
                                Vector3 normal=((wRatio0*v0WposNormal+wRatio1*v1WposNormal+wRatio2*v2WposNormal)*mixed).normalized;
                                Vector2 wUV=(wRatio0*v0Uv+wRatio1*v1Uv+wRatio2*v2Uv)*mixed;

                                // The two ratios are per-face constants, copied unchanged to every
                                // pixel the face wins.
                                map[pixY*size.x+pixX]=new ProjWorldElement
                                (
                                    faceId,
                                    wPos,
                                    normal,
                                    worldUvRatio,
                                    worldViewportRatio,
                                    wUV,
                                    depth
                                );
                            }
                        }
                    }
                }
            }
        }
    }
}
