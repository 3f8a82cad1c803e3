/*
 * Builds one resolved bone tree from a base skeleton plus extra skeletons that each hang under a
 * named parent bone, and poses that tree from weighted pose differences. MergeSkeletons resolves
 * the base root and indexes every bone by Id. It then passes over the extra skeletons again and
 * again, grafting each one whose parent is already indexed and adding its bones to the index so
 * later skeletons can attach to them. ApplyBoneTransform blends weighted differences onto the
 * initial pose and writes the matching transforms down the tree.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Common.Algorithm
{
    public static class SkeletonMergingUtil
    {
        /// <summary>
        /// Pairs an extra skeleton with the transferableId used to resolve its bone ids, and serves
        /// as the key of the merged-skeleton set. Equality compares the id by value and the
        /// skeleton by reference, while the hash uses only the id.
        /// </summary>
        public struct AssociatedUnresolvedSkeleton : IEquatable<AssociatedUnresolvedSkeleton>
        {
            public readonly string transferableId;
            public readonly CyveZo.Common.Types.UnresolvedSkeleton unresolvedSkeleton;

            public AssociatedUnresolvedSkeleton(string transferableId, CyveZo.Common.Types.UnresolvedSkeleton unresolvedSkeleton)
            {
                this.transferableId = transferableId;
                this.unresolvedSkeleton = unresolvedSkeleton;
            }

            public bool Equals(AssociatedUnresolvedSkeleton other)
            {
                return transferableId == other.transferableId && (object)unresolvedSkeleton == (object)other.unresolvedSkeleton; // the equality does not go deep
            }

            public override bool Equals(object obj)
            {
                if (obj is AssociatedUnresolvedSkeleton other)
                {
                    return Equals(other);
                }
                else
                {
                    return false;
                }
            }

            public override int GetHashCode()
            {
                return transferableId.GetHashCode(); // should be good enough
            }
        }

        public static CyveZo.Common.Types.ResolvedSkeleton Render(CyveZo.Common.Types.UnresolvedSkeleton baseSkeleton, IEnumerable<AssociatedUnresolvedSkeleton> additionalSkeletons)
        {
            var mergedBone = MergeSkeletons(baseSkeleton, additionalSkeletons);
            return new CyveZo.Common.Types.ResolvedSkeleton()
            {
                RootBone = mergedBone,
            };
        }

        /// <summary>
        /// Walks the tree depth first and stores every bone under its Id; a bone whose Id is
        /// already present overwrites the earlier entry.
        /// </summary>
        private static void RegisterBoneTreeToIndex(CyveZo.Common.Types.ResolvedBone boneTree, Dictionary<CyveZo.Common.Types.ResolvedBoneId, CyveZo.Common.Types.ResolvedBone> index)
        {
            index[boneTree.Id] = boneTree;
            foreach (var child in boneTree.Children.Values)
            {
                RegisterBoneTreeToIndex(child, index);
            }
        }

        /// <summary>
        /// Returns the base root with every attachable extra skeleton grafted in. An extra skeleton
        /// whose parent bone never appears is left out without error. additionalSkeletons is
        /// enumerated once per pass, so it must yield the same items each time.
        /// </summary>
        public static CyveZo.Common.Types.ResolvedBone MergeSkeletons(CyveZo.Common.Types.UnresolvedSkeleton baseSkeleton, IEnumerable<AssociatedUnresolvedSkeleton> additionalSkeletons)
        {
            var mergedSkeletons = new HashSet<AssociatedUnresolvedSkeleton>();
            var resolvedBone = baseSkeleton.RootBone.ToResolvedNonAdditional();
            var index = new Dictionary<CyveZo.Common.Types.ResolvedBoneId, CyveZo.Common.Types.ResolvedBone>();
            RegisterBoneTreeToIndex(resolvedBone, index);

            bool anySkeletonAdded;
            // Repeats because a skeleton may name a parent that exists only after another extra
            // skeleton merges; with order [B, A] where B hangs from a bone of A, pass one merges
            // A, pass two merges B, and pass three adds nothing and ends.
            do // until no more skeleton can be merged
            {
                anySkeletonAdded = false;

                foreach (AssociatedUnresolvedSkeleton additionalSkeleton in additionalSkeletons)
                {
                    if (mergedSkeletons.Contains(additionalSkeleton)) continue;
                    if (MergeSkeletonAux(additionalSkeleton, index))
                    {
                        mergedSkeletons.Add(additionalSkeleton);
                        anySkeletonAdded = true;
                    }
                }
            }
            while (anySkeletonAdded);

            return resolvedBone;
        }

        /// <param name="additionalSkeleton"></param>
        /// <param name="index"></param>
        /// <returns>True if merged or already merged; false if merge candidate not found</returns>
        private static bool MergeSkeletonAux(AssociatedUnresolvedSkeleton additionalSkeleton, Dictionary<CyveZo.Common.Types.ResolvedBoneId, CyveZo.Common.Types.ResolvedBone> index)
        {
            // The parent name is resolved with this skeleton's own transferableId, so only bones
            // resolved with that same id can match.
            var parentId = additionalSkeleton.unresolvedSkeleton.ParentBoneName.ToResolvedAdditional(additionalSkeleton.transferableId);
            if (!index.TryGetValue(parentId, out var parent))
            {
                return false;
            }

            // if already merged
            if (parent.Contains(additionalSkeleton.unresolvedSkeleton.RootBone.Id.ToResolvedAdditional(additionalSkeleton.transferableId)))
            {
                return true;
            }

            // Indexing happens as soon as the root is resolved, so its bones can serve as parents
            // for skeletons handled later in the same pass.
            var childValue = additionalSkeleton.unresolvedSkeleton.RootBone.ToResolvedAdditional(additionalSkeleton.transferableId);
            RegisterBoneTreeToIndex(childValue, index);
            parent.AddChild(childValue);
            return true;
        }

        public static void ApplyBoneTransform(CyveZo.Common.Types.ResolvedSkeleton skeleton, CyveZo.Common.AssetTypes.BoneTransformPoseSet boneTransformPoseSet, Dictionary<string, float> weights)
        {
            // skeletonの適用

            var additiveDifferenceAccumulated = new CyveZo.Common.AssetTypes.BoneTransformPoseDifference();

            // Only keys present in weights contribute, and a weight that Mathf.Approximately
            // equals zero adds nothing; weights {"a": 0.5} over differences "a" and "b" accumulate
            // half of "a" only.
            foreach (var entry in boneTransformPoseSet.BoneTransformPoseDifferences.Keys)
            {
                var addDiff = boneTransformPoseSet.BoneTransformPoseDifferences[entry];

                if (weights.TryGetValue(entry, out float weight))
                {
                    if (!Mathf.Approximately(weight, 0f))
                    {
                        additiveDifferenceAccumulated.AccumulateMultiply(addDiff, weight);
                    }
                }
            }
            var initPose = boneTransformPoseSet.InitialPose;
            var targetPose = additiveDifferenceAccumulated.ApplyDifferenceTo(initPose);
            ApplyBoneTransformAux(skeleton.RootBone, targetPose);
        }

        /// <summary>
        /// A bone missing from the pose keeps its current Transform, and recursion still continues
        /// into its children.
        /// </summary>
        private static void ApplyBoneTransformAux(CyveZo.Common.Types.ResolvedBone bone, CyveZo.Common.AssetTypes.BoneTransformPose poseData)
        {
            var boneId = bone.Id;
            if (poseData.BoneTransforms.TryGetValue(boneId, out var transform))
            {
                bone.Transform = transform;
            }
            foreach (var child in bone.Children.Values)
            {
                ApplyBoneTransformAux(child, poseData);
            }
        }
    }
}
