/*
 * Generic skeleton base that holds one root bone and hands transform lookup, bone enumeration and
 * counting to it. Equality compares the root bones and requires the same runtime type; derived
 * types supply the deep clone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Common.Types
{
    public abstract class Skeleton<DerivedSkeleton, DerivedBone, BoneId>
        : IEquatable<Skeleton<DerivedSkeleton, DerivedBone, BoneId>>
        where DerivedSkeleton : Skeleton<DerivedSkeleton, DerivedBone, BoneId>, new()
        where DerivedBone : Bone<DerivedBone, BoneId>, new()
        where BoneId : PrimitiveWrapper<string>
    {
        public abstract DerivedSkeleton CloneDeep();

        public DerivedBone RootBone { get; set; }

        /// <summary>
        /// Every query dereferences RootBone, so a skeleton whose root is unset throws
        /// NullReferenceException here.
        /// </summary>
        public bool TryGetLocalToWorld(BoneId boneName, out Matrix4x4 result)
        {
            return RootBone.TryGetLocalToWorld(boneName, out result);
        }

        public IEnumerable<DerivedBone> AllBones => RootBone.AllBones;

        public int CountBones()
        {
            return RootBone.CountBones();
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // The runtime types must match exactly, so two different derived skeletons with equal
            // roots are still unequal through this overload.
            if (obj.GetType() != GetType())
                return false;

            return Equals((Skeleton<DerivedSkeleton, DerivedBone, BoneId>)obj);
        }

        public bool Equals(Skeleton<DerivedSkeleton, DerivedBone, BoneId> other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // object.Equals treats two null roots as equal and otherwise defers to the root bone's
            // own equality.
            return Equals(RootBone, other.RootBone);
        }

        public override int GetHashCode()
        {
            // A constant hash stays consistent with the root-based Equals even as the root
            // changes, at the cost of every skeleton sharing one bucket in hash-based collections.
            return 0;
        }
    }
}
