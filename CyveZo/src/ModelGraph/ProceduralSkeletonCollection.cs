/*
 * Indexes restorable procedural skeleton wrappers by the base ProceduralSkeletonId. Each key is
 * read from the wrapped skeleton through UnsafeGetWithoutLoading. Lookups are plain dictionary
 * access.
 */
using System.Collections.Generic;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
	public sealed class ProceduralSkeletonCollection
	<DerivedSkeleton, DerivedBone, BoneId, DerivedProceduralSkeletonId, DerivedProceduralSkeleton, SkeletonOutputKey>
	where DerivedSkeleton : Common.Types.Skeleton<DerivedSkeleton, DerivedBone, BoneId>, new() where DerivedBone : Bone<DerivedBone, BoneId>, new() where BoneId : CyveZo.Common.PrimitiveWrapper<string> where DerivedProceduralSkeletonId : ProceduralSkeletonId where DerivedProceduralSkeleton : ProceduralSkeleton<DerivedSkeleton, DerivedBone, BoneId, DerivedProceduralSkeletonId, SkeletonOutputKey>
	{
		private Dictionary<ProceduralSkeletonId, RestorableWrapper<DerivedProceduralSkeleton>> skeletons;

		public ProceduralSkeletonCollection()
		{
			this.skeletons = new Dictionary<ProceduralSkeletonId, RestorableWrapper<DerivedProceduralSkeleton>>();
		}
		public void Add(RestorableWrapper<DerivedProceduralSkeleton> skeleton)
		{
			// Throws ArgumentException when a skeleton with the same id is already present.
			this.skeletons.Add(skeleton.UnsafeGetWithoutLoading().ProceduralSkeletonId, skeleton);
		}

		public void Remove(ProceduralSkeletonId id)
		{
			// A missing id is ignored, since Dictionary.Remove then returns false.
			this.skeletons.Remove(id);
		}

		public RestorableWrapper<DerivedProceduralSkeleton> Get(ProceduralSkeletonId id)
		{
			// Throws KeyNotFoundException for an unknown id.
			return this.skeletons[id];
		}

		public IEnumerable<RestorableWrapper<DerivedProceduralSkeleton>> GetSkeletons()
		{
			return this.skeletons.Values;
		}
	}
}
