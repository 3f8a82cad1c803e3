/*
 * Base for skeletons whose body comes from a plugin output instead of being stored. It keeps the
 * graph, the producing plugin instance id and the output key, and subclasses read the body and
 * dependents flag through them. The same id is exposed both as SkeletonId and as
 * ProceduralObjectId. Restoring only moves RestorationState between Freed and Restored, starting
 * at Freed.
 */
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
	public abstract class ProceduralSkeleton
		<DerivedSkeleton, DerivedBone, BoneId, DerivedProceduralSkeletonId, SkeletonOutputKey>
		: ISkeleton<DerivedSkeleton, DerivedBone, BoneId>, IRestorable, IProceduralObject where DerivedSkeleton : Common.Types.Skeleton<DerivedSkeleton, DerivedBone, BoneId>, new() where DerivedBone : Bone<DerivedBone, BoneId>, new() where BoneId : CyveZo.Common.PrimitiveWrapper<string> where DerivedProceduralSkeletonId : ProceduralSkeletonId
	{
		/// <summary>
		/// Has no backing field here, so each read can reflect the plugin output's current content.
		/// </summary>
		public abstract DerivedSkeleton SkeletonBody { get; }

		public SkeletonId SkeletonId { get { return ProceduralSkeletonId; } }
		public IProceduralObjectId ProceduralObjectId { get { return ProceduralSkeletonId; } }
		public RestorationState RestorationState { get; private set; }
		public DerivedProceduralSkeletonId ProceduralSkeletonId { get; private set; }

		public Graph Project { get; private set; }

		public PluginInstanceId PluginInstanceId { get; private set; }
		public SkeletonOutputKey PluginSkeletonOutputKey { get; private set; }

		/// <summary>
		/// Also abstract, so the flag comes from the plugin output rather than from state held
		/// here; nothing in this class clears it.
		/// </summary>
		public abstract bool NeedsUpdateDependents { get; }

		protected ProceduralSkeleton(
			DerivedProceduralSkeletonId id,
			Graph graph,
			PluginInstanceId pluginInstanceId,
			SkeletonOutputKey pluginSkeletonOutputKey
		) : base() {
			this.Project = graph;
			this.ProceduralSkeletonId = id;
			this.PluginInstanceId = pluginInstanceId;
			this.PluginSkeletonOutputKey = pluginSkeletonOutputKey;

			this.RestorationState = RestorationState.Freed;
		}

		public void FreeResources(RestorationInfo info)
		{
			this.RestorationState = RestorationState.Freed;
		}

		public void RestoreResourcesAsync(RestorationInfo info)
		{
			// Runs synchronously, so the state is Restored as soon as this returns.
			this.RestoreResourcesSync(info);
		}

		public void RestoreResourcesSync(RestorationInfo info)
		{
			this.RestorationState = RestorationState.Restored;
		}

		public void Cleanup(RestorationInfo info)
		{
		}

		public void Dispose()
		{
		}
	}
}
