/*
 * Builds a separate copy of an avatar under a new GameObject. Build keeps only the bones that a
 * visible skinned mesh uses, plus whole spring chains rooted on them, applies
 * ConvertDefaultPoseToTPose to the source, and rebuilds that bone set under the copy. Each visible
 * skinned renderer is then re-created on a clone of its parent path, with the chosen body blend
 * shapes baked in. After that come optional alpha-based mesh erasure, the layer change, a humanoid
 * Avatar made from same-named bones, and copied spring bones. Bones are matched by name
 * throughout, so bones that share a name are treated as one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniHumanoid;
using UnityEngine;
using VRM;
using VRoidStudio.Application;
using VRoidStudio.Application.ModelReconstruction;
using VRoidStudio.Exporter;
using VRoidStudio.MeshErasure;


namespace VRoidStudio.PhotoBooth
{
    static class ReferenceModelUtil
    {
        /// <summary>
        /// リファレンスモデルを構築します
        /// </summary>
        /// <param name="go">ルートゲームオブジェクト</param>
        /// <param name="targetName">GameObject の名前</param>
        /// <param name="layer">Layerの設定先</param>
        /// <param name="meshErasure">テクスチャのアルファ値に応じてメッシュの消去を行うかどうか</param>
        /// <param name="disableSpringBones">SpringBoneを無効化する</param>
        internal static GameObject Build(
            GameObject go,
            string targetName,
            int layer,
            IReadOnlyDictionary<string, float> blendShapeState,
            bool meshErasure,
            bool disableSpringBones)
        {
            // Setupで物理挙動をジョブシステムで行うかしないかの切り替えを行なっている。ここの第一引数で切り替える。
            foreach (var springBone in go.GetComponentsInChildren<VRMSpringBone>(true))
            {
                springBone.Setup(false);
            }

            // 空のゲームオブジェクトを新規に作成する
            var newGO = new GameObject(targetName);
            // The new root sits at the origin with identity rotation and unit scale, so the local
            // values of its children equal their world values.
            newGO.transform.position = Vector3.zero;
            newGO.transform.rotation = Quaternion.identity;
            newGO.transform.localScale = Vector3.one;

            // ボーン階層を再構築する
            var rootBone = go.transform.Find("Root");
            // The name set is taken before the pose change. ReconstructSkeleton below copies only
            // those bones under rootBone whose names are in it.
            var referredBones = GetReferredBones(go);
            VRoidStudioExportUtil.ConvertDefaultPoseToTPose(go);
            Transform[] allNewBones;
            var newBonesGO = SkeletonReconstructionUtil.ReconstructSkeleton(rootBone, name => referredBones.Contains(name), out _, true);
            newBonesGO.transform.parent = newGO.transform;
            // Every transform below newBonesGO becomes the pool that the rebuilt renderers bind
            // to; its names are also the bones they preserve.
            allNewBones = newBonesGO.transform.GetAllChildren();

            // SkinnedMeshRendererを再構築する
            ReconstructSkinnedMeshRenderers(go, newGO, allNewBones, blendShapeState);
            ReconstructSkinnedMeshRendererBones(go, newGO, allNewBones);

            // Erasure runs after the renderers are rebuilt, so it changes only the copy's meshes
            // and never the source's.
            if (meshErasure)
            {
                EraseMesh(newGO);
            }
            // This is recursive, so every bone and renderer object created so far gets the layer.
            newGO.SetLayerRecursive(layer);

            BuildHumanAvatar(go, newGO);
            VRMSpringBoneUtil.CopySpringBones(go, newGO, newBonesGO.transform, true);

            // Only the copies on newGO are disabled; the source's spring bones are not touched
            // here.
            if (disableSpringBones)
            {
                foreach (var springBone in newGO.GetComponentsInChildren<VRMSpringBone>(true))
                {
                    springBone.enabled = false;
                }
            }

            return newGO;
        }

        /// <summary>
        /// リファレンスモデル構築に必要なボーンの一覧を取得する
        /// </summary>
        /// <param name="srcGO">引用元のモデル</param>
        /// <returns>ボーン名の一覧</returns>
        private static HashSet<string> GetReferredBones(GameObject srcGO)
        {
            var result = new HashSet<string>();

            // スキンが有効化され、メッシュに貼りついているボーンをすべて探す
            foreach (var skinnedMeshRenderer in srcGO.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                // Disabled renderers and renderers on inactive objects add no bones, so their
                // bones are dropped unless another renderer uses them.
                if (!skinnedMeshRenderer.enabled || !skinnedMeshRenderer.gameObject.activeInHierarchy)
                {
                    continue;
                }

                foreach (var bone in skinnedMeshRenderer.bones)
                {
                    var tmpTransform = bone;
                    // Adds each bone and every ancestor up to and including the first one named
                    // "Root". Without such an ancestor the walk runs to the top of the scene
                    // hierarchy.
                    while (tmpTransform != null)
                    {
                        result.Add(tmpTransform.name);
                        if (tmpTransform.name == "Root") break;
                        tmpTransform = tmpTransform.parent;
                    }
                }
            }

            // 参照されているスプリングボーンのルートボーン以下を探す
            foreach (var springBone in srcGO.GetComponentsInChildren<VRMSpringBone>(true))
            {
                if (springBone.RootBones == null)
                {
                    continue;
                }

                foreach (var rootBone in springBone.RootBones)
                {
                    var lootBoneHandleSrc = rootBone;
                    if (lootBoneHandleSrc == null)
                    {
                        continue;
                    }
                    // A spring root counts only if a skinned bone already reached it. Its whole
                    // subtree is then added, so chain tips that no vertex uses survive the
                    // rebuild. GetComponentsInChildren without true skips inactive descendants.
                    if (!result.Contains(lootBoneHandleSrc.name))
                    {
                        continue;
                    }

                    foreach (var transform in lootBoneHandleSrc.GetComponentsInChildren<Transform>())
                    {
                        result.Add(transform.name);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// いわゆるマルチルートな親ボーン、及びヒエラルキーを構築する
        /// <see cref="CloneTransformWithHierarchy(Transform,Transform,Transform)"/> の補助メソッド。ここを直接たたかないで使用してください
        /// </summary>
        /// <param name="srcTransform">複製するTransform</param>
        /// <param name="srcRoot">移植元ヒエラルキーの頂点</param>
        /// <param name="dstRoot">移植先ヒエラルキーの頂点</param>
        /// <param name="isLeaf">本メソッドはずーっと親とステップするための再帰処理であるため、
        /// 目的のTransformに到達した場合、同じものの使いまわしはダメ </param>
        private static Transform CloneTransformWithHierarchyAux(Transform srcTransform, Transform srcRoot, Transform dstRoot, bool isLeaf)
        {
            // 移植先ヒエラルキーの頂点に到達した
            if (srcTransform == srcRoot)
            {
                return dstRoot;
            }

            // Recurses up to srcRoot first. On the way back, each level finds or makes its
            // same-named child under the parent already mapped, so ancestors are built top-down.
            // srcTransform must lie under srcRoot, because the walk stops only there.
            var parent = CloneTransformWithHierarchyAux(srcTransform.parent, srcRoot, dstRoot, false);
            var result = parent.Find(srcTransform.name);
            if (!isLeaf && result != null) // this is optimization
            {
                return result;
            }
            else
            {
                // The leaf is always new, even when a same-named sibling exists, so two renderers
                // with the same name under one parent get separate objects. Only local position,
                // rotation and scale are copied, not components.
                result = (new GameObject(srcTransform.name)).transform;
                result.parent = parent;
                result.localPosition = srcTransform.localPosition;
                result.localRotation = srcTransform.localRotation;
                result.localScale = srcTransform.localScale;
            }
            return result;
        }

        /// <summary>
        /// マルチルートな親ボーン、及びヒエラルキーを構築する。
        /// </summary>
        /// <param name="srcTransform">複製するTransform</param>
        /// <param name="srcRoot">移植元ヒエラルキーの頂点</param>
        /// <param name="dstRoot">移植先ヒエラルキーの頂点</param>
        private static Transform CloneTransformWithHierarchy(Transform srcTransform, Transform srcRoot, Transform dstRoot)
        {
            // Starting with isLeaf true forces only the requested transform to be new; its
            // ancestors are shared between calls.
            return CloneTransformWithHierarchyAux(srcTransform, srcRoot, dstRoot, true);
        }

        /// <summary>
        /// SkinnedMeshRendererを再構築
        ///   1) ボーンを複製してマッピング
        ///   2) スキンが有効なSkinnedMeshRendererを複製
        ///   3) 2) のボーンマッピングを用いる
        /// </summary>
        /// <param name="srcGO">引用元</param>
        /// <param name="dstGO">引用先</param>
        /// <param name="dstBones">引用先のすべてのボーン</param>
        private static void ReconstructSkinnedMeshRenderers(
            GameObject srcGO,
            GameObject dstGO,
            Transform[] dstBones,
            IReadOnlyDictionary<string, float> blendShapeState)
        {
            // Holds the names of every destination bone and is passed below as
            // preserveBoneNameList.
            var bakeBodyBlendShapeNameList = dstBones.Select(bone => bone.name).ToArray();
            var bakeBlendShapeNameList = new List<string>();
            var bakeBlendShapeWeightList = new List<float>();
            // Only keys in bakeBodyBlendShapeArray that blendShapeState also holds are baked, in
            // the array's order, and the name and weight lists stay index-aligned. Example: with
            // state {A: 30} and array [A, B], the names are [A] and the weights [30].
            foreach (var key in VRoidStudioExportUtil.bakeBodyBlendShapeArray)
            {
                if (blendShapeState.TryGetValue(key, out var weight))
                {
                    bakeBlendShapeNameList.Add(key);
                    bakeBlendShapeWeightList.Add(weight);
                }
            }
            foreach (var src in srcGO.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                // Same visibility filter as GetReferredBones, so every renderer rebuilt here had
                // its bones kept in the skeleton. Renderers without a mesh and those named
                // EyeExtra are skipped as well.
                if (!src.enabled ||
                    !src.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (src.sharedMesh == null)
                {
                    continue;
                }
                if (src.transform.name == "EyeExtra")
                {
                    continue;
                }

                // 引用元から引用先に対象を複製する
                var clone = CloneTransformWithHierarchy(src.transform, srcGO.transform, dstGO.transform);
                var dst = clone.GetComponent<SkinnedMeshRenderer>();
                if (dst == null)
                {
                    dst = clone.gameObject.AddComponent<SkinnedMeshRenderer>();
                }
                // updateWhenOffscreen makes Unity recompute the bounds from the skinned vertices
                // each frame instead of using the mesh bounds.
                dst.updateWhenOffscreen = true;
                var srcSkinnedMeshRendererInfoArray = new SkinnedMeshRendererReconstructionUtil.RendererInfo[]
                {
                    new SkinnedMeshRendererReconstructionUtil.RendererInfo(src, true)
                };
                var submeshReconstructionInfoList = new List<SkinnedMeshRendererReconstructionUtil.SubmeshReconstructionInfo>();
                // Every submesh of the single source renderer, index 0, maps into one mesh in
                // order. A mesh with three submeshes yields (0,0), (0,1) and (0,2).
                for (var i = 0; i < src.sharedMesh.subMeshCount; i++)
                {
                    submeshReconstructionInfoList.Add(new SkinnedMeshRendererReconstructionUtil.SubmeshReconstructionInfo(0, i));
                }
                // rootBone is passed as null and newBones as the full dstBones pool. The face
                // blend shapes in preserveFaceBlendShapeArray are passed to be preserved.
                var dstSkinnedMeshRendererReconstructinInfo = new SkinnedMeshRendererReconstructionUtil.SkinnedMeshRendererReconstructionInfo
                {
                    meshInfo = new SkinnedMeshRendererReconstructionUtil.MeshReconstructionInfo[]
                    {
                            new SkinnedMeshRendererReconstructionUtil.MeshReconstructionInfo(src.sharedMesh.name,submeshReconstructionInfoList.ToArray())
                    },
                    preserveBoneNameList = bakeBodyBlendShapeNameList,
                    preserveBlendShapeNameList = new string[][] { VRoidStudioExportUtil.preserveFaceBlendShapeArray },
                    bakeBlendShapeNameList = new string[][] { bakeBlendShapeNameList.ToArray() },
                    bakeBlendShapeWeightList = new float[][] { bakeBlendShapeWeightList.ToArray() },
                    rootBone = null,
                    newBones = dstBones
                };
                SkinnedMeshRendererReconstructionUtil.ReconstructSkinnedMeshRenderers(
                        srcSkinnedMeshRendererInfoArray,
                        new SkinnedMeshRenderer[] { dst },
                        dstSkinnedMeshRendererReconstructinInfo);
            }
        }

        private static void ReconstructSkinnedMeshRendererBones(GameObject srcGO, GameObject dstGO, Transform[] dstBones)
        {
            var dstSMRs = dstGO.GetComponentsInChildren<SkinnedMeshRenderer>().Where(x => x.transform.parent.name != "Hairs").ToList();
            var srcSMRs = srcGO.GetComponentsInChildren<SkinnedMeshRenderer>().Where(x => x.transform.parent.name != "HairRoot").ToList();

            dstGO.transform.Find("Root").GetComponentsInChildren<Transform>();
            var dstRootBone = dstGO.GetComponentsInChildren<Transform>().First(x => x.name == "Root");
            var head = dstGO.GetComponentsInChildren<Transform>().First(x => x.name == "J_Bip_C_Head");
        }

        private static void EraseMesh(GameObject dstGO)
        {
            // Runs over the rebuilt renderers only. One submesh entry is made per shared material,
            // so entry i comes from material i's main texture; erasureRatioThreshold is 0.999 for
            // all of them.
            foreach (var renderer in dstGO.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                var param = new MeshErasureUtil.Param
                {
                    submeshes = renderer.sharedMaterials.Select(
                        material =>
                        {
                            // NOTE: AlphaBlendとOpaqueで_Color.aのデフォルト値が違うので、デフォルト値込みでalphaThresholdを決定する
                            var alphaThreshold = material.IsKeywordEnabled("_ALPHABLEND_ON") ? 0.01f : 0.5f;
                            return new MeshErasureUtil.Param.Submesh
                            {
                                texture = material.mainTexture,
                                alphaThreshold = alphaThreshold,
                                erasureRatioThreshold = 0.999f
                            };
                        }).ToArray()
                };
                // The renderer's sharedMesh is replaced by whatever Erase returns.
                renderer.sharedMesh = MeshErasureUtil.Erase(renderer.sharedMesh, param);
            }
        }

        private static void BuildHumanAvatar(GameObject srcGO, GameObject dstGO)
        {
            // srcGO itself must carry the Animator. Its bone mapping decides which human bones the
            // copy gets.
            var srcAnimator = srcGO.GetComponent<Animator>();
            var humanBones = new List<HumanBone>();
            // Root is seeded at identity, and the name check below never replaces it. The avatar
            // therefore records Root at the origin, with no rotation and unit scale, whatever its
            // real transform is.
            var skeletonBones = new List<SkeletonBone>
            {
                new SkeletonBone
                {
                    name = "Root",
                    position = Vector3.zero,
                    rotation = Quaternion.identity,
                    scale = Vector3.one
                }
            };
            foreach (HumanBodyBones humanBone in Enum.GetValues(typeof(HumanBodyBones)))
            {
                // LastBone is the enum's count marker, not a bone.
                if (humanBone == HumanBodyBones.LastBone)
                {
                    continue;
                }

                var srcBone = srcAnimator.GetBoneTransform(humanBone);
                if (srcBone == null)
                {
                    continue;
                }

                // Matched by name anywhere under dstGO. Human bones whose name was not rebuilt are
                // left out of the avatar.
                var dstBone = TransformUtil.FindRecursive(dstGO.transform, srcBone.name);
                if (dstBone == null)
                {
                    continue;
                }
                humanBones.Add(new HumanBone
                {
                    humanName = BoneLimit.ToHumanBoneName(humanBone),
                    boneName = dstBone.name,
                    limit = new HumanLimit
                    {
                        useDefaultValues = true
                    }
                });

                // Adds the bone and each ancestor not yet listed, using the copy's local
                // transforms, up to Root. Every matched bone must have an ancestor named Root,
                // since the loop ends only there. Example: for Hips the walk adds Hips and its
                // parents, then stops at the Root already seeded.
                var parentBone = dstBone;
                while (true)
                {
                    if (skeletonBones.All(skeletonBone => skeletonBone.name != parentBone.name))
                    {
                        skeletonBones.Add(new SkeletonBone
                        {
                            name = parentBone.name,
                            position = parentBone.localPosition,
                            rotation = parentBone.localRotation,
                            scale = parentBone.localScale
                        });
                    }
                    if (parentBone.name == "Root")
                    {
                        break;
                    }
                    parentBone = parentBone.parent;
                }
            }

            var humanDescription = CyveZo.ModelIR.Builder.Unity.Utils.AvatarBuildUtil.BuildHumanDescription(humanBones.ToArray(), skeletonBones.ToArray());
            var animator = dstGO.AddComponent<Animator>();
            // The avatar is built from dstGO's hierarchy with that description and assigned to a
            // new Animator on the copy.
            animator.avatar = AvatarBuilder.BuildHumanAvatar(dstGO, humanDescription);
        }

        /// <summary>
        /// SkinnedMeshRendererの祖先ボーン情報を削除するユーティリティ
        /// </summary>
        /// <param name="smr"></param>
        private static void RemoveAncestorsOfRootBone(SkinnedMeshRenderer smr)
        {
            // Remove ancestors of root bone from bones.
            var ancestorsOfRootBone = new List<Transform>();
            // A bone is kept if smr.rootBone is the bone itself or lies on its parent chain. Any
            // other bone, whether an ancestor of rootBone or in an unrelated branch, is marked for
            // removal.
            foreach (var bone in smr.bones)
            {
                var parent = bone;
                while (parent != null)
                {
                    if (parent == smr.rootBone)
                    {
                        break;
                    }
                    parent = parent.parent;
                }
                if (parent == null)
                {
                    ancestorsOfRootBone.Add(bone);
                }
            }
            // With nothing to remove, the mesh and the bones are left untouched.
            if (ancestorsOfRootBone.Count == 0)
            {
                return;
            }

            // This works on smr.sharedMesh itself, so every renderer sharing that mesh sees the
            // new bindposes and weights.
            var oldBones = smr.bones;
            var newBones = oldBones.Where(bone => !ancestorsOfRootBone.Contains(bone)).ToArray();
            // Maps each old bone index to its new index. newBones keeps the original order, so
            // ascending old indices line up with the new ones. Example: old [A,B,C,D] without B
            // gives {0:0, 2:1, 3:2}.
            var boneIndexMap = newBones.ToDictionary(
                newBone => BoneMeshEraser.IndexOf(oldBones, newBone),
                newBone => BoneMeshEraser.IndexOf(newBones, newBone));
            // Rebuild bindposes and bone weights
            smr.sharedMesh.bindposes = boneIndexMap
                .Keys
                .OrderBy(oldBoneIndex => oldBoneIndex)
                .Select(oldBoneIndex => smr.sharedMesh.bindposes[oldBoneIndex]).ToArray();

            // Each of the four influences is remapped, or zeroed if its bone was removed, then
            // sorted by weight and rescaled to sum to 1. Example: (2:0.5, 5:0.3, 7:0.2) with bone
            // 2 removed, 5 to 4 and 7 to 6 gives (4:0.6, 6:0.4, 0:0, 0:0). If all weights vanish,
            // the vertex gets an empty BoneWeight.
            smr.sharedMesh.boneWeights = smr.sharedMesh.boneWeights.Select(
                oldBoneWeight =>
                {
                    var values = new[]
                    {
                            boneIndexMap.ContainsKey(oldBoneWeight.boneIndex0) ?
                                (boneIndex: boneIndexMap[oldBoneWeight.boneIndex0], weight: oldBoneWeight.weight0) :
                                (boneIndex: 0, weight: 0.0f),
                            boneIndexMap.ContainsKey(oldBoneWeight.boneIndex1) ?
                                (boneIndex: boneIndexMap[oldBoneWeight.boneIndex1], weight: oldBoneWeight.weight1) :
                                (boneIndex: 0, weight: 0.0f),
                            boneIndexMap.ContainsKey(oldBoneWeight.boneIndex2) ?
                                (boneIndex: boneIndexMap[oldBoneWeight.boneIndex2], weight: oldBoneWeight.weight2) :
                                (boneIndex: 0, weight: 0.0f),
                            boneIndexMap.ContainsKey(oldBoneWeight.boneIndex3) ?
                                (boneIndex: boneIndexMap[oldBoneWeight.boneIndex3], weight: oldBoneWeight.weight3) :
                                (boneIndex: 0, weight: 0.0f)
                    }.OrderByDescending(value => value.weight).ToArray();
                    var totalWeight = values.Sum(value => value.weight);
                    if (totalWeight < float.Epsilon)
                    {
                        return new BoneWeight();
                    }
                    return new BoneWeight
                    {
                        boneIndex0 = values[0].boneIndex,
                        boneIndex1 = values[1].boneIndex,
                        boneIndex2 = values[2].boneIndex,
                        boneIndex3 = values[3].boneIndex,
                        weight0 = values[0].weight / totalWeight,
                        weight1 = values[1].weight / totalWeight,
                        weight2 = values[2].weight / totalWeight,
                        weight3 = values[3].weight / totalWeight,
                    };
                }).ToArray();
            // The bones are swapped in last, once the weights point at the new indices.
            smr.bones = newBones;
        }
    }
}
