/*
 * Writes stored bone poses onto the built bone transforms, only when a forced avatar update is
 * requested. It flattens the resolved skeleton tree into a map from bone id to local transform,
 * then sets local position, rotation and scale on each built bone found in that map.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.Types;
using CyveZo.ModelIR.Context.State;
using Transform = CyveZo.Common.Types.Transform;

namespace CyveZo.ModelIR.Builder.Unity.Utils
{
    public static class BoneTransformApplyUtil
    {
        public static void Apply(SkeletonStructure skeletonStructure, ResolvedSkeleton skeleton, bool needsUpdateAvatar)
        {
            if(!needsUpdateAvatar)
            {
                return;
            }

            var skeletonPoseDictionary = GetPoseDictionary(skeleton);

            foreach(var boneInfo in skeletonStructure.BoneInfos)
            {
                var boneName = boneInfo.Name;
                var boneTransform = boneInfo.Transform;

                // Built bones with no pose in the skeleton keep their current transform.
                if(skeletonPoseDictionary.TryGetValue(boneName, out var pose))
                {
                    boneTransform.localPosition = pose.Position;
                    boneTransform.localRotation = pose.Rotation;
                    boneTransform.localScale = pose.Scale;
                }
            }
        }

        private static Dictionary<ResolvedBoneId, Transform> GetPoseDictionary(ResolvedSkeleton skeleton)
        {
            var result = new Dictionary<ResolvedBoneId, Transform>();
            GetPoseDictionaryAux(skeleton.RootBone, result);
            return result;
        }

        /// <summary>
        /// Depth-first walk; if an id occurs twice, the pose of the bone visited later wins.
        /// </summary>
        private static void GetPoseDictionaryAux(ResolvedBone bone, Dictionary<ResolvedBoneId, Transform> result)
        {
            result[bone.Id] = bone.Transform;
            foreach(var child in bone.Children.Values)
            {
                GetPoseDictionaryAux(child, result);
            }
        }
    }
}
