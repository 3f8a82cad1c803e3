/*
 * Holds a skeleton body under a concrete id so it can be used both as a skeleton and as a
 * restorable object. Restoring only moves RestorationState between Freed and Restored.
 * UpdateSkeletonBody swaps the body and raises NeedsUpdateDependents, which stays raised until
 * ClearNeedsUpdateDependents lowers it.
 */
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
	public sealed class ConcreteSkeleton
		<DerivedSkeleton, DerivedBone, BoneId, DerivedConcreteSkeletonId>
		: ISkeleton<DerivedSkeleton, DerivedBone, BoneId>, IRestorable where DerivedSkeleton : Common.Types.Skeleton<DerivedSkeleton, DerivedBone, BoneId>, new() where DerivedBone : Bone<DerivedBone, BoneId>, new() where BoneId : CyveZo.Common.PrimitiveWrapper<string> where DerivedConcreteSkeletonId : ConcreteSkeletonId
	{
		/// <summary>
		/// Exposes the concrete id through the wider SkeletonId type that the skeleton interface
		/// asks for.
		/// </summary>
		public SkeletonId SkeletonId { get { return ConcreteSkeletonId; } }
		public DerivedSkeleton SkeletonBody { get; private set; }

		public RestorationState RestorationState { get; private set; }
		public DerivedConcreteSkeletonId ConcreteSkeletonId { get; private set; }

		public bool NeedsUpdateDependents { get; private set; }

		public ConcreteSkeleton(
			DerivedConcreteSkeletonId id,
			DerivedSkeleton skeletonBody
		) : base() {
			this.ConcreteSkeletonId = id;
			this.SkeletonBody = skeletonBody;

			// Starts as Freed, so a restore call is needed before the state reads Restored.
			this.RestorationState = RestorationState.Freed;
		}

		public void FreeResources(RestorationInfo info)
		{
			this.RestorationState = RestorationState.Freed;
		}

		public void RestoreResourcesAsync(RestorationInfo info)
		{
			// No asynchronous work happens here; the state is already Restored when this call
			// returns.
			this.RestoreResourcesSync(info);
		}

		public void RestoreResourcesSync(RestorationInfo info)
		{
			this.RestorationState = RestorationState.Restored;
		}

		public void ClearNeedsUpdateDependents()
		{
			this.NeedsUpdateDependents = false;
		}

		public void UpdateSkeletonBody(DerivedSkeleton skeleton)
		{
			this.SkeletonBody = skeleton;
			// The flag is raised even when the same body is passed again, and it starts false
			// until the first such call.
			this.NeedsUpdateDependents = true;
		}

		public void Cleanup(RestorationInfo info)
		{
		}

		public void Dispose()
		{
		}
	}
}
