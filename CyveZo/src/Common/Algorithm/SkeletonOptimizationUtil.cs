/*
 * Removes bones that fail a keep test from a cloned skeleton, folding each removed bone's
 * transform into its children so they move up one level. Optimize works on the CloneDeep result.
 * It clears the root if the root fails the test, and otherwise prunes from the root downward.
 */
using System;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.Common.Algorithm
{
    public static class SkeletonOptimizationUtil
    {
        public static ResolvedSkeleton Optimize(ResolvedSkeleton skeleton, Func<ResolvedBoneId, bool> preservePredicate)
        {
            var optimized = skeleton.CloneDeep();
            OptimizeSkeletonAux(optimized, preservePredicate);
            return optimized;
        }

        private static void OptimizeSkeletonAux(ResolvedSkeleton skeleton, Func<ResolvedBoneId, bool> preservePredicate)
        {
            if (skeleton.RootBone == null) return;
            if (!preservePredicate(skeleton.RootBone.Id))
            {
                skeleton.RootBone = null;
                return;
            }

            PruneBone(skeleton.RootBone, preservePredicate);
        }

        private static void PruneBone(ResolvedBone bone, Func<ResolvedBoneId, bool> preservePredicate)
        {
            // Repeats because a promoted grandchild may itself fail the test; each pass lifts one
            // level, and the loop ends after a pass promotes nothing. A failing bone with no
            // children simply disappears, and ToDictionary throws if two kept bones share an Id.
            bool grandchildRemounted = true;
            while (grandchildRemounted)
            {
                grandchildRemounted = false;
                bone.Children = bone.Children.Values.SelectMany(child =>
                {
                    if (preservePredicate(child.Id)) return new ResolvedBone[] { child }; // keep child
                    return child.Children.Values.Select(grandchild =>
                    {
                        grandchildRemounted = true;
                        // Multiplies the child TRS by the grandchild TRS so the grandchild keeps
                        // its placement under bone; a child at (1,0,0) with identity rotation and
                        // unit scale and a grandchild at (0,2,0) give (1,2,0).
                        MatrixUtil.DecomposeTRS(Matrix4x4.TRS(child.Transform.Position, child.Transform.Rotation, child.Transform.Scale) * Matrix4x4.TRS(grandchild.Transform.Position, grandchild.Transform.Rotation, grandchild.Transform.Scale), out Vector3 pos, out Quaternion rotation, out Vector3 scale);
                        var transform = grandchild.Transform;
                        transform.Position = pos;
                        transform.Rotation = rotation;
                        transform.Scale = scale;
                        grandchild.Transform = transform;
                        return grandchild; // replace it with grandchild
                    });
                }).ToDictionary(child => child.Id, child => child); // reconstruct hash map : delete child
            }

            foreach (var child in bone.Children.Values)
            {
                PruneBone(child, preservePredicate);
            }
        }

    }
}
