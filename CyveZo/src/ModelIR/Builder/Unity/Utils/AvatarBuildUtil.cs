/*
 * Creates and refreshes the Unity Animator and humanoid avatar on the target object from the
 * avatar asset and the built skeleton. Cleanup runs before bones change: on a forced update it
 * snapshots the animator state, disables the animator and destroys its avatar. Build runs
 * afterwards, makes a new humanoid avatar from the bones' current local transforms, and either
 * assigns a different controller or restores the snapshot onto the same one.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.Types;
using CyveZo.Common.Unity;
using CyveZo.ModelIR.Attachment;
using Transform = UnityEngine.Transform;

namespace CyveZo.ModelIR.Builder.Unity.Utils
{
    public static class AvatarBuildUtil
    {
        /// <summary>
        /// The component is added only once; later calls reuse it.
        /// </summary>
        public static Animator Build(Transform targetTransform, Common.AssetTypes.Avatar vroidAvatar, SkeletonStructure skeletonStructure, RuntimeAnimatorController animatorController, bool needsUpdateAnimator, AnimatorState animatorState)
        {
            var animator = targetTransform.gameObject.GetComponent<Animator>();
            if (animator == null)
            {
                animator = targetTransform.gameObject.AddComponent<Animator>();
                animator.runtimeAnimatorController = animatorController;
                // Keeps controller state while Cleanup has the animator disabled.
                animator.keepAnimatorControllerStateOnDisable = true;
            }

            // A null avatar follows Cleanup with a forced update or a newly added component, and
            // either case rebuilds it.
            if (animator.avatar == null || needsUpdateAnimator)
            {
                if (animator.avatar != null)
                {
                    // Covers the case where Cleanup did not clear the avatar; Object.Destroy is
                    // deferred to the end of the frame.
                    GameObject.Destroy(animator.avatar);
                }
                animator.avatar = BuildAvatar(targetTransform, vroidAvatar, skeletonStructure);

                // A newly assigned controller starts from its own initial state, so the snapshot
                // is restored only when the controller stays the same; a null snapshot restores
                // nothing.
                if (animator.runtimeAnimatorController != animatorController)
                {
                    animator.runtimeAnimatorController = animatorController;
                }
                else
                {
                    animatorState?.RestoreToAnimator(animator);
                }

                animator.enabled = true;
            }

            return animator;
        }

        private static UnityEngine.Avatar BuildAvatar(Transform targetTransform, Common.AssetTypes.Avatar vroidAvatar, SkeletonStructure skeletonStructure)
        {
            var humanDescription = BuildHumanDescription(vroidAvatar, skeletonStructure);
            return UnityEngine.AvatarBuilder.BuildHumanAvatar(targetTransform.gameObject, humanDescription);
        }

        /// <summary>
        /// Human bones take their names from HumanBoneMap and use Unity's default limits.
        /// </summary>
        public static HumanDescription BuildHumanDescription(Common.AssetTypes.Avatar vroidAvatar, SkeletonStructure skeletonStructure)
        {
            var humanBones = vroidAvatar.HumanBoneMap.Select(pair => new HumanBone()
            {
                humanName = pair.Key,
                boneName = pair.Value.Value,
                limit = new HumanLimit()
                {
                    useDefaultValues = true,
                },
            });

            // Maps each human bone name in the reset mask to its skeleton bone id; those bones
            // keep their current local rotation, while the rest use the rotation stored in
            // SkeletonBoneMap.
            var tposeMaskBoneNames = vroidAvatar.HumanBoneTPoseResetMask
                .Select(humanBoneName => vroidAvatar.HumanBoneMap[humanBoneName])
                .ToArray();

            // SelectMany with an empty array drops skeleton bones that the built structure lacks
            // instead of adding entries with no transform.
            var skeletonBones = vroidAvatar.SkeletonBoneMap.SelectMany(pair =>
            {
                var boneInfo = skeletonStructure.GetBoneInfo(pair.Key);
                if(boneInfo == null)
                {
                    return new SkeletonBone[] {};
                }
                return new SkeletonBone[]
                {
                    new SkeletonBone()
                    {
                        name = pair.Key.Value,
                        position = boneInfo.Transform.localPosition,
                        rotation = tposeMaskBoneNames.Contains(pair.Key) ? boneInfo.Transform.localRotation : pair.Value.Rotation,
                        scale = boneInfo.Transform.localScale,
                    }
                };
            });

            return BuildHumanDescription(humanBones, skeletonBones);
        }

        /// <summary>
        /// Applies fixed twist, stretch and spacing settings with translation degrees of freedom
        /// turned off.
        /// </summary>
        public static HumanDescription BuildHumanDescription(IEnumerable<HumanBone> humanBones, IEnumerable<SkeletonBone> skeletonBones)
        {
            return new HumanDescription()
            {
                human = humanBones.ToArray(),
                skeleton = skeletonBones.ToArray(),
                armStretch = 0.00f,
                feetSpacing = 0.00f,
                legStretch = 0.00f,
                lowerArmTwist = 0.2f,
                lowerLegTwist = 1.00f,
                upperArmTwist = 0.50f,
                upperLegTwist = 0.1f,
                hasTranslationDoF = false,
            };
        }

        /// <summary>
        /// Returns null and leaves the animator untouched when no animator exists or no forced
        /// update is asked.
        /// </summary>
        public static AnimatorState Cleanup(Transform targetTransform, bool needsUpdateAnimator)
        {
            var animator = targetTransform.gameObject.GetComponent<Animator>();
            if (animator == null)
            {
                return null;
            }

            if (needsUpdateAnimator)
            {
                // The snapshot is taken before disabling so it records the running state.
                var animatorState = AnimatorState.CreateAnimatorState(animator);

                animator.enabled = false;

                if (animator.avatar != null)
                {
                    GameObject.Destroy(animator.avatar);
                }
                animator.avatar = null;

                return animatorState;
            }

            return null;
        }
    }
}
