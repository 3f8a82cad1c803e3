/*
 * Indexes integer values by position in a uniform grid of cubic blocks with edge length blockSize.
 * A dictionary stores only the blocks that are occupied. A point goes into one block, while a
 * triangle goes into every block of the box spanned by its vertices' blocks, so it may land in
 * blocks it does not actually cross. Query collects the distinct values from all blocks
 * overlapping an axis-aligned box. The search is limited to the range of occupied blocks, which
 * insertion keeps up to date.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Draw.Brush.Brush3d
{
    public sealed class SpatialHash
    {
        private readonly struct BlockIndex : System.IEquatable<BlockIndex>
        {
            public readonly int x, y, z;
            public BlockIndex(int x, int y, int z) => (this.x, this.y, this.z) = (x, y, z);
            /// <summary>
            /// Combines the three coordinates with the multiplier 397 so that neighbouring blocks
            /// tend to get different hash codes.
            /// </summary>
            public override int GetHashCode() => (x * 397 ^ y) * 397 ^ z;
            public bool Equals(BlockIndex other) => x == other.x && y == other.y && z == other.z;

            public override bool Equals(object obj)
                => obj is BlockIndex index ? Equals(index) : false;
            public static bool operator ==(BlockIndex lht, BlockIndex rht) => lht.Equals(rht);
            public static bool operator !=(BlockIndex lht, BlockIndex rht) => !(lht == rht);
        }

        public readonly float blockSize;
        /// <summary>
        /// Positions are multiplied by this instead of divided by blockSize.
        /// </summary>
        private readonly float invBlockSize;
        private readonly Dictionary<BlockIndex, List<int>> table;
        /// <summary>
        /// Both start at opposite extremes so the first insertion sets them. Before any insertion,
        /// Query's clipped ranges are empty and it returns no hits.
        /// </summary>
        private BlockIndex minBlockIndex, maxBlockIndex;


        public SpatialHash(float blockSize)
        {
            this.blockSize = blockSize;
            invBlockSize = 1 / blockSize;
            table = new Dictionary<BlockIndex, List<int>>();
            minBlockIndex = new BlockIndex(int.MaxValue, int.MaxValue, int.MaxValue);
            maxBlockIndex = new BlockIndex(int.MinValue, int.MinValue, int.MinValue);
        }

        /// <summary>
        /// Flooring sends negative coordinates to the lower block. With blockSize 2, x = -0.5 falls
        /// in block -1, not 0.
        /// </summary>
        private BlockIndex GetBlockIndex(ref Vector3 p)
        {
            int x = Mathf.FloorToInt(p.x * invBlockSize);
            int y = Mathf.FloorToInt(p.y * invBlockSize);
            int z = Mathf.FloorToInt(p.z * invBlockSize);
            return new BlockIndex(x, y, z);
        }

        /// <summary>
        /// Does not check for duplicates: inserting the same value twice into a block stores it
        /// twice. The occupied range grows only when a new block is created.
        /// </summary>
        private void InsertUnchecked(ref BlockIndex blockIndex, int value)
        {
            if (table.TryGetValue(blockIndex, out List<int> values))
            {
                values.Add(value);
            }
            else
            {
                table[blockIndex] = new List<int> { value };
                minBlockIndex = new BlockIndex(
                    Mathf.Min(minBlockIndex.x, blockIndex.x),
                    Mathf.Min(minBlockIndex.y, blockIndex.y),
                    Mathf.Min(minBlockIndex.z, blockIndex.z));
                maxBlockIndex = new BlockIndex(
                    Mathf.Max(maxBlockIndex.x, blockIndex.x),
                    Mathf.Max(maxBlockIndex.y, blockIndex.y),
                    Mathf.Max(maxBlockIndex.z, blockIndex.z));
            }
        }

        public void InsertPointUnchecked(ref Vector3 position, int value)
        {
            BlockIndex blockIndex = GetBlockIndex(ref position);
            InsertUnchecked(ref blockIndex, value);
        }

        /// <summary>
        /// Upper bounds are exclusive, one past the largest vertex block on each axis.
        /// </summary>
        private void TriangleToBlocks(
            ref Vector3 p0, ref Vector3 p1, ref Vector3 p2,
            out int xMin, out int xMax, out int yMin, out int yMax ,out int zMin, out int zMax)
        {
            BlockIndex bi0 = GetBlockIndex(ref p0);
            BlockIndex bi1 = GetBlockIndex(ref p1);
            BlockIndex bi2 = GetBlockIndex(ref p2);

            xMin = Mathf.Min(Mathf.Min(bi0.x, bi1.x), bi2.x);
            xMax = Mathf.Max(Mathf.Max(bi0.x, bi1.x), bi2.x) + 1;
            yMin = Mathf.Min(Mathf.Min(bi0.y, bi1.y), bi2.y);
            yMax = Mathf.Max(Mathf.Max(bi0.y, bi1.y), bi2.y) + 1;
            zMin = Mathf.Min(Mathf.Min(bi0.z, bi1.z), bi2.z);
            zMax = Mathf.Max(Mathf.Max(bi0.z, bi1.z), bi2.z) + 1;
        }

        /// <summary>
        /// With vertices in x blocks 0, 1 and 2, and all in y and z block 0, the value is added to
        /// three blocks.
        /// </summary>
        public void InsertTriangleUnchecked(ref Vector3 p0, ref Vector3 p1, ref Vector3 p2, int value)
        {
            TriangleToBlocks(ref p0, ref p1, ref p2, out int xMin, out int xMax, out int yMin, out int yMax, out int zMin, out int zMax);

            for (int x = xMin; x < xMax; ++x)
            {
                for (int y = yMin; y < yMax; ++y)
                {
                    for (int z = zMin; z < zMax; ++z)
                    {
                        BlockIndex blockIndex = new BlockIndex(x, y, z);
                        InsertUnchecked(ref blockIndex, value);
                    }
                }
            }
        }

        /// <summary>
        /// Both corners' blocks are included, because the upper bound is one past the maxs block.
        /// The range is then clipped to the occupied blocks, and the HashSet removes values found
        /// in several blocks. Each call returns a new set, which is empty when nothing overlaps.
        /// </summary>
        public HashSet<int> Query(ref Vector3 mins, ref Vector3 maxs)
        {
            BlockIndex qi0 = GetBlockIndex(ref mins);
            BlockIndex qi1 = GetBlockIndex(ref maxs);
            BlockIndex qi2 = new BlockIndex(qi1.x + 1, qi1.y + 1, qi1.z + 1);
            
            int xMin = Mathf.Max(qi0.x, minBlockIndex.x);
            int yMin = Mathf.Max(qi0.y, minBlockIndex.y);
            int zMin = Mathf.Max(qi0.z, minBlockIndex.z);
            int xMax = Mathf.Min(qi2.x, maxBlockIndex.x + 1);
            int yMax = Mathf.Min(qi2.y, maxBlockIndex.y + 1);
            int zMax = Mathf.Min(qi2.z, maxBlockIndex.z + 1);
            
            HashSet<int> hits = new HashSet<int>();
            for (int x = xMin; x < xMax; ++x)
            {
                for (int y = yMin; y < yMax; ++y)
                {
                    for (int z = zMin; z < zMax; ++z)
                    {
                        BlockIndex blockIndex = new BlockIndex(x, y, z);
                        if (table.TryGetValue(blockIndex, out List<int> values))
                        {
                            foreach (int value in values)
                            {
                                hits.Add(value);
                            }
                        }
                    }
                }
            }

            return hits;
        }
    }
}
