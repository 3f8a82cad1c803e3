/*
 * Divides a box into size × size × size equal cells and files each item under the cell its
 * position falls in, giving a coarse spatial index. AddPoint and the lookups share GetBucketIndex,
 * which clamps a position outside the bounds into the nearest edge cell, so no position is
 * rejected. Lookups hand back the cells' own lists. Clear empties every cell but keeps the grid,
 * so the collection can be refilled with the same bounds and size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// index structure for spatial search
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class BucketCollection<T>
    {
        /// <summary>
        /// A struct that holds a list reference. The code always reaches a list through its array
        /// element, so each cell's single list is the one that gets changed.
        /// </summary>
        public struct Bucket
        {
            public List<T> points;
        }

        public readonly int size;
        public readonly Bounds bounds;
        readonly Bucket[,,] buckets;

        public BucketCollection(Bounds bounds, int size)
        {
            // size is the number of cells per axis and must be between 1 and 64; at 64 the grid
            // holds 262,144 lists.
            if (size <= 0 || size > 64)
            {
                throw new ArgumentOutOfRangeException("size");
            }

            this.size = size;
            this.bounds = bounds;

            // Every cell gets its own list up front, so the lookups never meet a null list.
            buckets = new Bucket[size, size, size];
            for (int i = 0; i < size; ++i)
            {
                for (int j = 0; j < size; ++j)
                {
                    for (int k = 0; k < size ; ++k)
                    {
                        buckets[i, j, k] = new Bucket
                        {
                            points = new List<T>()
                        };
                    }
                }
            }            
        }

        public void Clear()
        {
            for (int i = 0; i < size; ++i)
            {
                for (int j = 0; j < size; ++j)
                {
                    for (int k = 0; k < size; ++k)
                    {
                        buckets[i, j, k].points.Clear();
                    }
                }
            }
        }

        public void AddPoint(ref Vector3 position, T data)
        {
            var bucketIndex = GetBucketIndex(ref position);
            // Only the data is stored, not the position, so callers that need distances must keep
            // positions inside T.
            buckets[bucketIndex.x, bucketIndex.y, bucketIndex.z].points.Add(data);
        }

        /// <summary>
        /// position が含まれる bucket 内のデータを取得する。
        /// 場合によっては君(position がある Bucket)よりも君の隣の方が近いぞ
        /// </summary>
        /// <param name="position"></param>
        public IEnumerable<T> GetBucketWithPosition(ref Vector3 position)
        {
            var bucketIndex = GetBucketIndex(ref position);
            // Returns the cell's live list, not a copy, so later AddPoint or Clear calls change
            // what the caller sees.
            return buckets[bucketIndex.x, bucketIndex.y, bucketIndex.z].points;
        }

        /// <summary>
        /// 指定した bucket 内のデータを取得する
        /// </summary>
        /// <param name="bucketIndex"></param>
        public IEnumerable<T> GetBucketWithIndex(ref Vector3Int bucketIndex)
        {
            // No clamping here, so an index outside 0..size-1 throws IndexOutOfRangeException.
            return buckets[bucketIndex.x, bucketIndex.y, bucketIndex.z].points;
        }

        /// <summary>
        /// 自身を含めた 26 近傍のデータを取得する。範囲外の index は範囲内に収まるように補正する
        /// </summary>
        /// <param name="position"></param>
        public IEnumerable<T> GetBucketWithPositionWith8Neighbor(Vector3 position)
        {
            var bucketIndex = GetBucketIndex(ref position);
            // Lower bounds stop at 0, and the exclusive upper bounds (index + 2) stop at size, so
            // fewer cells are read at an edge. Example with size 4: an x index of 0 gives i =
            // 0..1, and an x index of 3 gives i = 2..3. In the middle of the grid, three cells per
            // axis are read, 27 in all.
            var xlb = Mathf.Clamp(bucketIndex.x - 1, 0, this.size);
            var xub = Mathf.Clamp(bucketIndex.x + 1 + 1, 0, this.size);

            var ylb = Mathf.Clamp(bucketIndex.y - 1, 0, this.size);
            var yub = Mathf.Clamp(bucketIndex.y + 1 + 1, 0, this.size);

            var zlb = Mathf.Clamp(bucketIndex.z - 1, 0, this.size);
            var zub = Mathf.Clamp(bucketIndex.z + 1 + 1, 0, this.size);

            // This is a lazy iterator: cells are read while the caller enumerates, so adding to
            // those cells mid-enumeration makes the list enumerator throw.
            for (int i = xlb; i < xub; ++i)
            {
                for (int j = ylb; j < yub; ++j)
                {
                    for (int k = zlb; k < zub; ++k)
                    {
                        foreach (var x in buckets[i, j, k].points)
                        {
                            yield return x;
                        }
                    }
                }
            }
        }

        Vector3Int GetBucketIndex(ref Vector3 position)
        {
            var max = this.size - 1;
            // Maps the position to a fraction of the box on each axis, scales it by size, clamps
            // it into [0, size-1] and floors it. Example: bounds.min.x 0, bounds.size.x 2 and size
            // 4 turn x 1.3 into 1.3 / 2 * 4 = 2.6, index 2. x 5 gives 10, clamped to 3, and x -1
            // gives -2, clamped to 0.
            var ix = Mathf.FloorToInt(Mathf.Clamp((position.x - bounds.min.x) / bounds.size.x * this.size, 0.0f, max));
            var iy = Mathf.FloorToInt(Mathf.Clamp((position.y - bounds.min.y) / bounds.size.y * this.size, 0.0f, max));
            var iz = Mathf.FloorToInt(Mathf.Clamp((position.z - bounds.min.z) / bounds.size.z * this.size, 0.0f, max));
            return new Vector3Int(ix, iy, iz);
        }
    }
}
