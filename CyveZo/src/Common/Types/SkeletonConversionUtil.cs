/*
 * Turns a Unity Transform hierarchy into a bone tree, either as resolved bones or as unresolved
 * bones under an optional parent bone name. Both converters recurse depth-first over direct
 * children. They record each transform's local position, rotation and scale, and key each child by
 * an id built from its GameObject name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyveZo.Common.Types
{
    public static class SkeletonConversionUtil
    {
        public static ResolvedSkeleton ConvertToResolvedSkeleton(UnityEngine.Transform rootTransform)
        {
            return new ResolvedSkeleton
            {
                RootBone = ConvertToResolvedBone(rootTransform)
            };
        }

        /// <summary>
        /// parentBoneName is stored as given and may be null; it is not checked against the
        /// hierarchy.
        /// </summary>
        public static UnresolvedSkeleton ConvertSkeleton(UnresolvedBoneId parentBoneName, UnityEngine.Transform rootTransform)
        {
            return new UnresolvedSkeleton
            {
                ParentBoneName = parentBoneName,
                RootBone = ConvertBone(rootTransform)
            };
        }

        public static ResolvedBone ConvertToResolvedBone(UnityEngine.Transform boneTransform)
        {
            List<ResolvedBone> children = new List<ResolvedBone>();
            // Children are converted before the parent node is built, so the recursion depth
            // equals the hierarchy depth.
            foreach (UnityEngine.Transform child in boneTransform)
            {
                children.Add(ConvertToResolvedBone(child));
            }
            
            Transform t = new Transform(boneTransform.localPosition, boneTransform.localRotation, boneTransform.localScale);

            // ToDictionary throws ArgumentException if two siblings yield equal ids, so id
            // equality decides whether same-named siblings are accepted.
            return new ResolvedBone
            {
                Id = new ResolvedBoneId(boneTransform.name),
                Transform = t,
                Children = children.ToDictionary(child => child.Id, child => child)
            };
        }

        public static UnresolvedBone ConvertBone(UnityEngine.Transform boneTransform)
        {
            List<UnresolvedBone> children = new List<UnresolvedBone>();
            foreach (UnityEngine.Transform child in boneTransform)
            {
                children.Add(ConvertBone(child));
            }
            
            Transform t = new Transform(boneTransform.localPosition, boneTransform.localRotation, boneTransform.localScale);

            return new UnresolvedBone
            {
                Id = new UnresolvedBoneId(boneTransform.name),
                Transform = t,
                Children = children.ToDictionary(child => child.Id, child => child)
            };
        }
    }
}
