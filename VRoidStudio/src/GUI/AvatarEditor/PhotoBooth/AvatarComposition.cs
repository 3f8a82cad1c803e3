/*
 * Tallies vertex, triangle, material and bone counts for an avatar hierarchy and returns them in a
 * Composition. Mesh and material figures come from every SkinnedMeshRenderer, active or not. Bones
 * are gathered by name from the bone chains of visible renderers and from spring-bone roots
 * already in that set. They are then counted under the "Root" transform only where the exporter's
 * name check accepts them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    internal static class AvatarComposition
    {
        public class Composition
        {
            public int Vertices { get; set; }
            public int Triangles { get; set; }
            public int Materials { get; set; }
            public int Bones { get; set; }
        }

        public static Composition GetModelComposition(GameObject avatar)
        {
            var comp = new Composition();

            // Materials are deduplicated across renderers, so a material shared by several meshes
            // counts once.
            var materialSet = new HashSet<Material>();
            // スキンメッシュレンダラーの方は、表情がシェイプキー違うし単純に加算
            foreach (var trans in avatar.GetComponentsInChildren<Transform>(true))
            {
                // GetComponent returns null on transforms without a renderer, and the helper skips
                // those.
                CountSkinnedMeshRendererPolygon(trans.GetComponent<SkinnedMeshRenderer>(), comp, materialSet);
            }

            // Bones are keyed by name, so distinct transforms with the same name merge here.
            var bones = new HashSet<string>();
            // 表示中の SkinnedMeshRenderer からボーン集める
            foreach (var skin in avatar.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                // Hidden or disabled renderers add to the mesh totals above but contribute no
                // bones.
                if (skin.enabled && skin.gameObject.activeInHierarchy)
                {
                    foreach (var bone in skin.bones)
                    {
                        // Walks from each bone up through its parents, adding every name. It stops
                        // after adding "Root" or at the top of the hierarchy, so ancestors that
                        // carry no weights are included too.
                        var parentBoneTrans = bone;
                        // 再帰させる
                        while (parentBoneTrans != null)
                        {
                            bones.Add(parentBoneTrans.name);
                            if (parentBoneTrans.name == "Root")
                            {
                                break;
                            }
                            parentBoneTrans = parentBoneTrans.parent;
                        }
                    }
                }
            }
            // SpringBone がかかってるやつも
            foreach (var springBone in avatar.GetComponentsInChildren<VRM.VRMSpringBone>(true))
            {
                if (springBone.RootBones != null)
                {
                    foreach (var springParentBone in springBone.RootBones)
                    {
                        // A spring chain is added only when its root was already reached from a
                        // visible renderer; then every active transform beneath that root joins
                        // the set.
                        if (bones.Contains(springParentBone.name))
                        {
                            foreach (var springBoneTrans in springParentBone.GetComponentsInChildren<Transform>())
                            {
                                bones.Add(springBoneTrans.name);
                            }
                        }
                    }                    
                }
            }

            // 結びつくボーン、出力対象名のボーンだけを数える
            foreach (var boneTrans in avatar.transform.Find("Root").GetComponentsInChildren<Transform>())
            {
                // Only active transforms under "Root" are visited, Root itself included, and each
                // one whose name was collected and passes the export name filter adds one.
                if (bones.Contains(boneTrans.name))
                {
                    if (VRoidStudio.Exporter.VRoidStudioExportUtil.IsExportBoneName(boneTrans.name))
                    {
                        comp.Bones++;
                    }
                }
            }

            return comp;
        }

        private static void CountSkinnedMeshRendererPolygon(SkinnedMeshRenderer skin, Composition composition, HashSet<Material> materialSet)
        {
            if (skin == null)
            {
                return;
            }
            if (skin.sharedMesh != null)
            {
                composition.Vertices += skin.sharedMesh.vertices.Length;
                // Triangle indices come in threes, so 300 indices give 100 triangles.
                composition.Triangles += skin.sharedMesh.triangles.Length / 3;
            }

            foreach (var mat in skin.sharedMaterials)
            {
                materialSet.Add(mat);
            }
            // Materials is overwritten with the running set size after each renderer rather than
            // added to.
            composition.Materials = materialSet.Count;
        }
    }
}
