/*
 * Finds which bitmap tiles a batch of 3D brush points may touch, for a point renderer that draws
 * into a tiled texture. A world-space box around all points queries the mesh's spatial hash for
 * candidate triangles. Each candidate's UV pixel bounds are then tested against every tile
 * rectangle. Overlapping tiles are collected in a set, so a tile hit by several triangles appears
 * once, and without generated 3D info no tiles are returned.
 */
using System.Collections.Generic;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush.Brush3d
{
    public abstract class Point3dRendererBase<BrushParam,Point,JobType>:PointRendererBase<BrushParam,Point,JobType>
        where BrushParam:struct
        where Point:unmanaged,IPoint3dRendererPoint<Point>
        where JobType:struct,IJob
    {
        /// <summary>
        /// Cost grows with the number of candidate triangles times the total tile count, since the
        /// whole tile grid is scanned for each triangle.
        /// </summary>
        protected override HashSet<TileCoord> GetTilesToUpdate(TargetData target, TiledBitmapProperty tiledBitmapProperty, List<Point> points, BrushParam param)
        {
            var tiledResult = new HashSet<TileCoord>();

            var info3dGenerated = target.Info3dGenerated;

            if(info3dGenerated==null)
            {
                return tiledResult;
            }

            int numTileRows=tiledBitmapProperty.numTileRows;
            int numTileCols=tiledBitmapProperty.numTileCols;
            var tileSize=tiledBitmapProperty.tileSize;
            int tileHeight=tileSize.y;
            int tileWidth=tileSize.x;

            calc_world_update_aabb(points,param,out var world_mins,out var world_maxs);
            var possiblyUpdatedMeshTriIndices=info3dGenerated.spatialHash.Query(ref world_mins,ref world_maxs);
            foreach (var meshTriIndex in possiblyUpdatedMeshTriIndices)
            {
                var uvBounds=info3dGenerated.UvBounds[meshTriIndex];
                int uvBoundsMinY=uvBounds.mins.y;
                int uvBoundsMinX=uvBounds.mins.x;
                int uvBoundsMaxY=uvBounds.maxs.y;
                int uvBoundsMaxX=uvBounds.maxs.x;
                for (int tileRow=0; tileRow < numTileRows; tileRow++)
                {
                    for (int tileCol=0; tileCol < numTileCols; tileCol++)
                    {
                        int tileMinRow=tileRow*tileHeight;
                        int tileMinCol=tileCol*tileWidth;
                        int tileMaxRow=(tileRow+1)*tileHeight;
                        int tileMaxCol=(tileCol+1)*tileWidth;

                        // Tests are inclusive at both ends, so bounds touching a tile edge count.
                        // With 256-pixel tiles and x bounds 300..520, columns 1 (256..512) and 2
                        // (512..768) match and column 0 does not; bounds starting exactly at 512
                        // would also match column 1.
                        bool overlap_y=tileMinRow <= uvBoundsMaxY && !(uvBoundsMinY > tileMaxRow);
                        bool overlap_x=tileMinCol <= uvBoundsMaxX && !(uvBoundsMinX > tileMaxCol);
                        bool overlap=overlap_y&&overlap_x;
                        if(overlap)
                        {
                            var tileCoord=new TileCoord
                            (
                             tileRow,tileCol
                            );
                            tiledResult.Add(tileCoord);
                        }
                    }
                }
            }
            return tiledResult;
        }

        /// <summary>
        /// Returns a zero-size box at the origin when there are no points; otherwise it returns the
        /// union of one cube per point.
        /// </summary>
        static void calc_world_update_aabb(List<Point> points,BrushParam param,out Vector3 mins,out Vector3 maxs)
        {
            if(points.Count==0)
            {
                mins=Vector3.zero;
                maxs=Vector3.zero;
                return;
            }

            // The extremes start at the opposite limits so the first point sets them.
            float world_max_x=float.MinValue;
            float world_max_y=float.MinValue;
            float world_max_z=float.MinValue;
            float world_min_x=float.MaxValue;
            float world_min_y=float.MaxValue;
            float world_min_z=float.MaxValue;

            foreach (var point in points)
            {
                // NOTE: 描画範囲は、 brush_size を益体として中心を中心に球状に広がる
                //         しかし、 UV上では 方向2^(1/2) で2倍、3^(1/2) で3倍と広がる点に注意
                //         同じ brush_size を使っていても、方向が違うと描画範囲は違ってくるので、
                //         方向と brush_size(radius) の組み合わせの数えただけの
                //         暫定対応として　1.5倍でやった。

                var world_point=point.Position+point.Direction*point.Radius/2;

                // Each cube is centred half a radius along the point's direction and extends 1.5
                // radii each way. For example, position (0,0,0), direction (0,0,1) and radius 2
                // give centre (0,0,1) and a box from (−3,−3,−2) to (3,3,4).
                var world_span=point.Radius*1.5f;
                var world_offset=new Vector3
                (
                 world_span,
                 world_span,
                 world_span
                );
                var world_max=world_point + world_offset;
                var world_min=world_point - world_offset;

                world_max_x=Mathf.Max(world_max_x,world_max.x);
                world_max_y=Mathf.Max(world_max_y,world_max.y);
                world_max_z=Mathf.Max(world_max_z,world_max.z);
                world_min_x=Mathf.Min(world_min_x,world_min.x);
                world_min_y=Mathf.Min(world_min_y,world_min.y);
                world_min_z=Mathf.Min(world_min_z,world_min.z);
            }
            mins=new Vector3
            (
             world_min_x,
             world_min_y,
             world_min_z
            );

            maxs=new Vector3
            (
             world_max_x,
             world_max_y,
             world_max_z
            );
        }
    }
}
