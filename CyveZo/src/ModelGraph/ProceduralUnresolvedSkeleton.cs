/*
 * Procedural skeleton whose body and dependents flag are read live from a plugin instance's
 * unresolved skeleton output under the stored key. Each read looks up the plugin instance in the
 * graph and then the output table. Either read throws if the instance has been removed or the key
 * has no entry.
 */
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
	public sealed class ProceduralUnresolvedSkeleton
	: ProceduralSkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ProceduralUnresolvedSkeletonId, PluginUnresolvedSkeletonOutputKey>, IProceduralObject
	{
		public ProceduralUnresolvedSkeleton(
			ProceduralUnresolvedSkeletonId id,
			Graph graph,
			PluginInstanceId pluginInstanceId,
			PluginUnresolvedSkeletonOutputKey pluginSkeletonOutputKey
		) : base(
			id,
			graph,
			pluginInstanceId,
			pluginSkeletonOutputKey
		) {}

		public override UnresolvedSkeleton SkeletonBody {
			get {
				return this.Project.PluginInstanceCollection.Get(this.PluginInstanceId).UnresolvedSkeletonOutputs[this.PluginSkeletonOutputKey].OutputSkeleton;
			}
		}

		public override bool NeedsUpdateDependents {
			get {
				return this.Project.PluginInstanceCollection.Get(this.PluginInstanceId).UnresolvedSkeletonOutputs[this.PluginSkeletonOutputKey].NeedsUpdateDependents;
			}
		}
	}
}
