/*
 * Stores triangle references in a fixed, fully allocated octree over the given bounds, addressed
 * by level and Morton code rather than by child links. Level i holds 8^i nodes. AddTriangle places
 * a triangle in the deepest node whose cell contains all three vertices, then increments
 * numEntries on that node and every ancestor, so numEntries counts the triangles in the node and
 * in its subtree. GetMortonOrder maps a point to its deepest-level code, and shifting a code right
 * by 3 gives its parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// Axis-Aligned-Bounding-Box의 Octree.
    /// 적은 메모리 효율이 필요해서, 노드를 class가 아닌 struct로 둔 것입니다.
    /// 개개의 노드는 morton order로 찾아가며, 노드에 직접 들어있는 삼각형과 하위 노드를 포함한 원소의 수를 가집니다.
    /// </summary>
    public sealed class Octree
    {
        public readonly int maxLevelCount;
        private readonly int numDivisions;
        public readonly Bounds bounds;

        private readonly Node[][] nodes;

        public struct Node
        {
            public List<Triangle> triangles;
            public int numEntries;
        }

        public struct Triangle
        {
            public int submeshIndex;
            public int iboIndexBase;
        }

        public Octree(Bounds bounds, int maxLevelCount)
        {
            if (maxLevelCount <= 0 || maxLevelCount >= 8)
            {
                throw new ArgumentOutOfRangeException(nameof(maxLevelCount));
            }

            this.maxLevelCount = maxLevelCount;
            // Cells per axis at the deepest level; e.g. maxLevelCount 3 gives 4, so level 2 has 64
            // nodes. The 1 to 7 range keeps cell indices within BitSeparate's 8-bit input.
            numDivisions = 1 << (maxLevelCount - 1);
            this.bounds = bounds;

            this.nodes = new Node[maxLevelCount][];
            for (int i = 0; i < maxLevelCount; i++)
            {
                var numNodes = 1 << (i * 3);
                nodes[i] = new Node[numNodes];
                for (var j = 0; j < numNodes; j++)
                {
                    nodes[i][j] = new Node
                    {
                        triangles = new List<Triangle>(),
                        numEntries = 0
                    };
                }
            }
        }

        private UnityEngine.Vector3Int GetNodeIndex(ref UnityEngine.Vector3 position)
        {
            var dMax = numDivisions - 1;
            // Positions outside the bounds are clamped into the border cells; e.g. min 0, size 8,
            // 4 divisions and x = 5 give 2.5, floored to 2.
            var dX = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Clamp((position.x - bounds.min.x) / bounds.size.x * numDivisions, 0, dMax));
            var dY = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Clamp((position.y - bounds.min.y) / bounds.size.y * numDivisions, 0, dMax));
            var dZ = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Clamp((position.z - bounds.min.z) / bounds.size.z * numDivisions, 0, dMax));

            return new UnityEngine.Vector3Int(dX, dY, dZ);
        }

        /// <summary>
        /// 삼각형을 추가한다.
        /// 충돌 판정용 삼각형. 자동으로 Axis-Aligned-Bounding-Box에 있는 범위로 Clamping된다.
        /// </summary>
        /// <param name="triangle">스트럭트를 이쪽에서 만들게 하지 말고 외부에서 만들어서 넣어주자.</param>
        /// <param name="v0">삼각형의 정점</param>
        /// <param name="v1">삼각형의 정점</param>
        /// <param name="v2">삼각형의 정점</param>
        public void AddTriangle(ref Triangle triangle, ref Vector3 v0, ref Vector3 v1, ref Vector3 v2)
        {
            var mortonOrderOfV0 = this.GetMortonOrder(ref v0);
            var mortonOrderOfV1 = this.GetMortonOrder(ref v1);
            var mortonOrderOfV2 = this.GetMortonOrder(ref v2);

            var level = this.maxLevelCount - 1;
            // Shifting by 3 climbs one level, and at level 0 all codes become 0, so the loop
            // always ends; e.g. codes 9 and 12 at level 2 both become 1, placing the triangle in
            // level 1, node 1.
            while (mortonOrderOfV0 != mortonOrderOfV1 || mortonOrderOfV0 != mortonOrderOfV2)
            {
                mortonOrderOfV0 >>= 3;
                mortonOrderOfV1 >>= 3;
                mortonOrderOfV2 >>= 3;
                level--;
            }
            var mortonOrder = mortonOrderOfV0;

            this.nodes[level][mortonOrder].triangles.Add(triangle);
            while (true)
            {
                nodes[level][mortonOrder].numEntries++;
                if (level == 0)
                {
                    break;
                }
                level--;
                mortonOrder >>= 3;
            }
        }

        /// <summary>
        /// Node is a struct, so this returns a copy, but its triangles list is the same list object
        /// the tree holds.
        /// </summary>
        public Node Get(int level, int mo)
        {
            return this.nodes[level][mo];
        }

        public int GetMortonOrder(ref Vector3 position)
        {
            return NodeIndexToMortonOrder(this.GetNodeIndex(ref position));
        }

        private static uint BitSeparate(uint s)
        {
            unchecked
            {
                // Spreads the low 8 bits so that bit k moves to bit 3k, leaving two zero bits
                // between them.
                s = (s | (s << 8)) & 0xf00fu;
                s = (s | (s << 4)) & 0xc30c3u;
                s = (s | (s << 2)) & 0x249249u;
                return s;
            }
        }

        private static int NodeIndexToMortonOrder(UnityEngine.Vector3Int index)
        {
            // x bits land at positions 3k, y bits at 3k+1 and z bits at 3k+2; e.g. index (1, 0, 1)
            // gives 1 | 4 = 5.
            return (int)BitSeparate((uint) index.x) | (int)(BitSeparate((uint) index.y) << 1) | (int)(BitSeparate((uint) index.z) << 2);
        }
    }
}
