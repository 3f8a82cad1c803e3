/*
 * Brings the transform hierarchy under a target transform in line with a resolved skeleton and
 * returns a SkeletonStructure that maps bone ids to transforms. A cleanup pass first destroys
 * child transforms whose names are not children of the matching bone. A build pass then creates
 * missing bones, registers every bone and sets local transforms. Both passes raise one shared flag
 * when the hierarchy's topology changes.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.Types;
using Transform = UnityEngine.Transform;

namespace CyveZo.ModelIR.Builder.Unity.Utils
{
    public static class SkeletonBuildUtil
    {
        public static SkeletonStructure Build(Transform targetTransform, ResolvedSkeleton skeleton, bool needsUpdateAvatar, out bool topologyUpdated)
        {
            var topologyUpdatedLocal = false;

            var skeletonStructure = new SkeletonStructure();

            // Cleanup runs first, so stale children are already gone when BuildAux matches
            // transforms by name.
            CleanupAux(targetTransform, skeleton.RootBone, ref topologyUpdatedLocal);
            BuildAux(targetTransform, skeleton.RootBone, skeletonStructure, needsUpdateAvatar, ref topologyUpdatedLocal);

            // The root is looked up only after BuildAux has registered every bone, so its entry
            // exists.
            skeletonStructure.RootBoneInfo = skeletonStructure.GetBoneInfo(skeleton.RootBone.Id);
            
            topologyUpdated = topologyUpdatedLocal;
            
            return skeletonStructure;
        }

        static void CleanupAux(Transform transform, ResolvedBone bone, ref bool topologyUpdated)
        {
            // Bones are matched to child transforms by name. A bone with no transform yet has
            // nothing to clean, and its subtree is skipped.
            var boneTransform = transform.Find(bone.Id.Value);

            if (boneTransform == null)
            {
                return;
            }

            var withdrawalTransforms = new List<Transform>();
            var survivorBones = new List<ResolvedBone>();

            // Children are only sorted here and destroyed after the loop, so the hierarchy is not
            // altered while it is being enumerated.
            foreach (var boneObject in boneTransform)
            {
                ResolvedBone boneAux;

                if (bone.Children.TryGetValue(new ResolvedBoneId(((Transform) boneObject).name), out boneAux))
                {
                    survivorBones.Add(boneAux);
                }
                else
                {
                    withdrawalTransforms.Add((Transform) boneObject);

                    topologyUpdated = true;
                }
            }

            foreach (var withdrawalTransform in withdrawalTransforms)
            {
                Object.DestroyImmediate(withdrawalTransform.gameObject);
            }
            
            foreach (var survivorBone in survivorBones)
            {
                // Recursion continues only into surviving bones, because destroyed subtrees are
                // already gone.
                CleanupAux(boneTransform, survivorBone, ref topologyUpdated);
            }
        }

        static void BuildAux(Transform transform, ResolvedBone bone, SkeletonStructure structure, bool needsUpdateAvatar, ref bool topologyUpdated)
        {
            // An existing bone gets its local transform rewritten only when needsUpdateAvatar is
            // set. A bone created below always gets it.
            var isUpdating = needsUpdateAvatar;

            var boneTransform = transform.Find(bone.Id.Value);

            if (boneTransform == null)
            {
                var boneObject = new GameObject(bone.Id.Value) { layer = transform.gameObject.layer };

                boneTransform = boneObject.transform;
                boneTransform.parent = transform;

                isUpdating = true;
                topologyUpdated = true;
            }

            // Every bone is registered, whether it was found or created.
            structure.AddBone(bone.Id, boneTransform);

            if (isUpdating)
            {
                boneTransform.localPosition = bone.Transform.Position;
                boneTransform.localRotation = bone.Transform.Rotation;
                boneTransform.localScale = bone.Transform.Scale;
            }

            foreach (var childBone in bone.Children.Values)
            {
                // Children receive needsUpdateAvatar, not isUpdating, so creating a parent does
                // not force updates onto existing children.
                BuildAux(boneTransform, childBone, structure, needsUpdateAvatar, ref topologyUpdated);
            }
        }
    }
}
