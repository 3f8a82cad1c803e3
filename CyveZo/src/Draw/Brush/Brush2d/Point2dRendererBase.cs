/*
 * Chooses which tiles of a tiled bitmap a batch of 2D brush points may touch. An axis-aligned box
 * is built over all points, each padded by 1.5 radii, and every tile's pixel rectangle is tested
 * against it. No tile is returned when the target has no generated 3D info.
 */
using System.Collections.Generic;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Draw.Brush.Brush3d;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush.Brush2d
{
    public abstract class Point2dRendererBase<BrushParam, Point, JobType> : PointRendererBase<BrushParam, Point, JobType>
        where BrushParam : struct
        where Point : unmanaged, IPoint2dRendererPoint<Point>
        where JobType : struct, IJob
    {
        protected override HashSet<TileCoord> GetTilesToUpdate(
            TargetData target,
            TiledBitmapProperty tiledBitmapProperty,
            List<Point> points,
            BrushParam param
        )
        {
            var tilesToUpdate = new HashSet<TileCoord>();

            // This early exit applies whatever size space produced the points.
            if (target.Info3dGenerated == null)
            {
                return tilesToUpdate;
            }

            var numTileRows = tiledBitmapProperty.numTileRows;
            var numTileCols = tiledBitmapProperty.numTileCols;
            var tileSize = tiledBitmapProperty.tileSize;
            var tileRows = tileSize.y;
            var tileCols = tileSize.x;

            // For an empty point list the box collapses to the origin, so only tile (0,0) passes
            // the overlap test.
            calc_update_aabb(points, param, out var mins, out var maxs);

            for (var row = 0; row < numTileRows; row++)
            {
                for (var col = 0; col < numTileCols; col++)
                {
                    var tileRowMin = row * tileRows;
                    var tileColMin = col * tileCols;
                    var tileRowMax = (row + 1) * tileRows;
                    var tileColMax = (col + 1) * tileCols;
                    // Both ends of the test are inclusive, so a box that ends exactly on a tile
                    // border also selects the next tile; with 256-pixel tiles, a box reaching x =
                    // 256 selects column 1.
                    var tileAabbContainsAabb_Row = tileRowMin <= maxs.y && mins.y <= tileRowMax;
                    var tileAabbContainsAabb_Col = tileColMin <= maxs.x && mins.x <= tileColMax;
                    if (tileAabbContainsAabb_Row && tileAabbContainsAabb_Col)
                    {
                        tilesToUpdate.Add(new TileCoord(row, col));
                    }
                }
            }

            return tilesToUpdate;
        }

        private static void calc_update_aabb(
            List<Point> points,
            BrushParam param,
            out Vector2 mins,
            out Vector2 maxs
        )
        {
            if (points.Count == 0)
            {
                mins = Vector2.zero;
                maxs = Vector2.zero;
                return;
            }

            var maxX = float.MinValue;
            var maxY = float.MinValue;
            var minX = float.MaxValue;
            var minY = float.MaxValue;

            foreach (var point in points)
            {
                // The shape renderers sample within ±Radius of Position, so a 1.5 factor leaves a
                // half-radius margin around each stamp.
                var radiusOffset = point.Radius * 1.5f;
                var tempMaxs = point.Position + new Vector2(radiusOffset, radiusOffset);
                var tempMins = point.Position - new Vector2(radiusOffset, radiusOffset);
                maxX = Mathf.Max(maxX, tempMaxs.x);
                maxY = Mathf.Max(maxY, tempMaxs.y);
                minX = Mathf.Min(minX, tempMins.x);
                minY = Mathf.Min(minY, tempMins.y);
            }

            mins = new Vector2(minX, minY);
            maxs = new Vector2(maxX, maxY);
        }
    }
}
