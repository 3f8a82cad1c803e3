/*
 * Indexes restorable concrete skeleton wrappers by concrete id, reading each id and body through
 * UnsafeGetWithoutLoading. Lookups by id go straight to the dictionary. Lookups by body scan every
 * entry and compare the stored SkeletonBody with ==.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
	public sealed class ConcreteSkeletonCollection
		<DerivedSkeleton, DerivedBone, BoneId, DerivedConcreteSkeletonId>
		where DerivedSkeleton : Common.Types.Skeleton<DerivedSkeleton, DerivedBone, BoneId>, new() where DerivedBone : Bone<DerivedBone, BoneId>, new() where BoneId : CyveZo.Common.PrimitiveWrapper<string> where DerivedConcreteSkeletonId : ConcreteSkeletonId
	{
		private Dictionary<DerivedConcreteSkeletonId, RestorableWrapper<ConcreteSkeleton<DerivedSkeleton, DerivedBone, BoneId, DerivedConcreteSkeletonId>>> skeletons;

		public ConcreteSkeletonCollection()
		{
			this.skeletons = new Dictionary<DerivedConcreteSkeletonId, RestorableWrapper<ConcreteSkeleton<DerivedSkeleton, DerivedBone, BoneId, DerivedConcreteSkeletonId>>>();
		}
		public void Add(RestorableWrapper<ConcreteSkeleton<DerivedSkeleton, DerivedBone, BoneId, DerivedConcreteSkeletonId>> skeleton)
		{
			// The key is taken from the wrapped skeleton itself, so a second wrapper with the same
			// id makes Dictionary.Add throw ArgumentException.
			this.skeletons.Add(skeleton.UnsafeGetWithoutLoading().ConcreteSkeletonId, skeleton);
		}

		public void Remove(DerivedConcreteSkeletonId id)
		{
			// An absent id is ignored, since Dictionary.Remove then just returns false.
			this.skeletons.Remove(id);
		}

		public bool ContainsValue(DerivedSkeleton skeleton)
		{
			// Counts every match rather than stopping at the first; it returns true once one or
			// more bodies compare equal.
			return this.skeletons.Where((x) => x.Value.UnsafeGetWithoutLoading().SkeletonBody == skeleton).Count() >= 1;
		}

		public RestorableWrapper<ConcreteSkeleton<DerivedSkeleton, DerivedBone, BoneId, DerivedConcreteSkeletonId>> Get(DerivedConcreteSkeletonId id)
		{
			// Throws KeyNotFoundException when the id is absent.
			return this.skeletons[id];
		}

		public RestorableWrapper<ConcreteSkeleton<DerivedSkeleton, DerivedBone, BoneId, DerivedConcreteSkeletonId>> Get(DerivedSkeleton skeleton)
		{
			// Returns the first match in dictionary enumeration order; First throws
			// InvalidOperationException when no body matches, so ContainsValue can be checked
			// beforehand.
			return this.skeletons.Where((x) => x.Value.UnsafeGetWithoutLoading().SkeletonBody == skeleton).First().Value;
		}

		public void ClearAllNeedsUpdateDependents()
		{
			foreach (var skeleton in this.skeletons.Values) {
				// Clears the flag on each held skeleton through the non-loading accessor.
				skeleton.UnsafeGetWithoutLoading().ClearNeedsUpdateDependents();
			}
		}
	}
}
