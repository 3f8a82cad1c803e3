/*
 * Compacts a skinned mesh's bone data down to the bones that some vertex actually weights.
 * ConvertBones first collects the sorted, distinct indices of bones with a positive weight and
 * builds an old-to-new index table from them. It rewrites every BoneWeight through that table and
 * picks the matching bindposes. Finally it looks up each kept bone's name, using the
 * additional-bone map's entry when one exists. All three outputs follow that same sorted index
 * list, so position i in the bindposes and names describes new bone index i.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyveZo.Common.Types
{
    public static class MeshBoneConversionUtil
    {
        /// <summary>
        /// srcBindposes and srcBoneNames need an entry at every bone index that carries weight,
        /// since both are indexed by the original indices.
        /// </summary>
        public static void ConvertBones(BoneWeight[] srcBoneWeights, Matrix4x4[] srcBindposes, string[] srcBoneNames,
            Dictionary<string, UnresolvedBoneId> additionalBoneMap,
            out BoneWeight[] dstBoneWeights, out Matrix4x4[] dstBindposes, out UnresolvedBoneId[] dstBoneNames)
        {
            // srcBoneWeights/srcBindposes に含まれるウェイト値が0の骨を除外し、ウェイトも骨のバインドポーズも行・列を詰める
            int[] referencedBoneIndices = GetReferencedBoneIndices(srcBoneWeights);
            // For weights touching only bones 5 and 2, the kept list is {2, 5}: bone 2 becomes 0
            // and bone 5 becomes 1 in the weights, bindposes and names alike.
            dstBoneWeights = TranslateBoneWeights(srcBoneWeights, referencedBoneIndices);
            dstBindposes = TranslateBindposes(srcBindposes, referencedBoneIndices);

            // 骨名を抽出する．骨名が付加骨として検出された場合，付加骨フラグだけ残して骨名もリゾルブ対象名に変更する．
            dstBoneNames = GetReferencedBoneNames(referencedBoneIndices, srcBoneNames, additionalBoneMap);
        }

        /// <summary>
        /// Slots with zero or negative weight are skipped, so their bone index is ignored even when
        /// it points at a real bone.
        /// </summary>
        private static int[] GetReferencedBoneIndices(BoneWeight[] boneWeights)
        {
            List<int> referencedBoneIndices = new List<int>();
            foreach (var boneWeight in boneWeights)
            {
                if (boneWeight.weight0 > 0f)
                {
                    referencedBoneIndices.Add(boneWeight.boneIndex0);
                }
                if (boneWeight.weight1 > 0f)
                {
                    referencedBoneIndices.Add(boneWeight.boneIndex1);
                }
                if (boneWeight.weight2 > 0f)
                {
                    referencedBoneIndices.Add(boneWeight.boneIndex2);
                }
                if (boneWeight.weight3 > 0f)
                {
                    referencedBoneIndices.Add(boneWeight.boneIndex3);
                }
            }
            // Sorting before Distinct fixes the new order by original index. For referenced
            // indices 5, 2, 5, 0 the result is {0, 2, 5}.
            return referencedBoneIndices.OrderBy(x => x).Distinct().ToArray();
        }

        /// <summary>
        /// ウェイトが0の骨を除去して、骨のインデックスを行・列詰めのものに変更します
        /// </summary>
        /// <param name="boneWeights">変換前のボーンウェイト一覧</param>
        /// <param name="referencedBoneIndices">ウェイトが0ではない骨のインデックス一覧</param>
        /// <returns>変換後（行・列詰め後）のボーンウェイト一覧</returns>
        private static BoneWeight[] TranslateBoneWeights(BoneWeight[] boneWeights, int[] referencedBoneIndices)
        {
            // Empty or all-zero weights leave the index list empty, which gives an empty
            // lookup table.
            int[] invReferencedBoneIndices = GetInvReferencedBoneIndices(referencedBoneIndices);
            return boneWeights.Select(boneWeight => TranslateBoneWeight(boneWeight, invReferencedBoneIndices)).ToArray();
        }

        /// <summary>
        /// 骨の行・列詰めによるインデックスの変更を表現する置換表（逆対応）を生成します
        /// 
        /// 例）index 0, 1, 2の骨のうち、ウェイトが0ではない0, 2の骨を行・列詰めする場合 
        /// referencedBoneIndices = { 0, 2 } となる
        /// そのとき、
        /// invReferencedBoneIndices[0] = 0
        /// invReferencedBoneIndices[1] = -1
        /// invReferencedBoneIndices[2] = 1
        /// となる
        /// </summary>
        /// <param name="referencedBoneIndices">ウェイトが0ではない骨のインデックス一覧</param>
        /// <returns>骨の行・列詰めによるインデックスの変更を表現する置換表</returns>
        private static int[] GetInvReferencedBoneIndices(int[] referencedBoneIndices)
        {
            // The table length is the largest referenced index plus one. DefaultIfEmpty(-1) makes
            // it 0 for an empty list. For {0, 2, 5} the table becomes [0, -1, 1, -1, -1, 2].
            int referencedBoneCount = referencedBoneIndices.DefaultIfEmpty(-1).Max() + 1;
            int[] invReferencedBoneIndices = new int[referencedBoneCount];
            for (int i = 0; i < referencedBoneCount; ++i)
            {
                invReferencedBoneIndices[i] = -1;
            }
            for (int i = 0; i < referencedBoneCount; ++i)
            {
                // Each table slot scans the whole referenced list, so the cost is the table length
                // times the list length.
                for (int j = 0; j < referencedBoneIndices.Length; ++j)
                {
                    if (referencedBoneIndices[j] == i)
                    {
                        invReferencedBoneIndices[i] = j;
                    }
                }
            }
            return invReferencedBoneIndices;
        }

        /// <summary>
        /// ひとつのボーンウェイト値のウェイトが0の骨を除去して、骨のインデックスを行・列詰めのものに変更します
        /// </summary>
        /// <param name="invReferencedBoneIndices">骨の行・列詰めによるインデックスの変更を表現する置換表</param>
        /// <returns>変換後（行・列詰め後）のボーンウェイト</returns>
        private static BoneWeight TranslateBoneWeight(BoneWeight boneWeight, int[] invReferencedBoneIndices)
        {
            // Slots without positive weight keep the default bone index 0 and weight 0. Within
            // ConvertBones, every index with positive weight was collected from these same
            // weights, so its table entry is in range and never -1.
            BoneWeight newBoneWeight = new BoneWeight();
            if (boneWeight.weight0 > 0f)
            {
                newBoneWeight.boneIndex0 = invReferencedBoneIndices[boneWeight.boneIndex0];
                newBoneWeight.weight0 = boneWeight.weight0;
            }
            if (boneWeight.weight1 > 0f)
            {
                newBoneWeight.boneIndex1 = invReferencedBoneIndices[boneWeight.boneIndex1];
                newBoneWeight.weight1 = boneWeight.weight1;
            }
            if (boneWeight.weight2 > 0f)
            {
                newBoneWeight.boneIndex2 = invReferencedBoneIndices[boneWeight.boneIndex2];
                newBoneWeight.weight2 = boneWeight.weight2;
            }
            if (boneWeight.weight3 > 0f)
            {
                newBoneWeight.boneIndex3 = invReferencedBoneIndices[boneWeight.boneIndex3];
                newBoneWeight.weight3 = boneWeight.weight3;
            }
            return newBoneWeight;
        }

        private static UnresolvedBoneId[] GetReferencedBoneNames(int[] referencedBoneIndices, string[] boneNames, Dictionary<string, UnresolvedBoneId> additionalBoneMap)
        {
            return referencedBoneIndices.Select(index =>
            {
                // 付加骨であれば名前を置き換える
                string name = boneNames[index];
                // A bone name found in the additional-bone map yields that map's id instead of a
                // new id built from the name. The map is keyed by the mesh's original bone name.
                if (additionalBoneMap.TryGetValue(name, out var additionalBoneId))
                {
                    return additionalBoneId;
                }
                return new UnresolvedBoneId(name);
            }).ToArray();
        }

        private static Matrix4x4[] TranslateBindposes(Matrix4x4[] bindposes, int[] referencedBoneIndices)
        {
            // The result length equals the number of referenced bones. Entry i is the bindpose of
            // original bone referencedBoneIndices[i].
            int referencedBoneCount = referencedBoneIndices.Length;
            Matrix4x4[] translatedBindposes = new Matrix4x4[referencedBoneCount];
            for (int i = 0; i < referencedBoneCount; ++i)
            {
                translatedBindposes[i] = bindposes[referencedBoneIndices[i]];
            }
            return translatedBindposes;
        }
    }
}
