/*
 * Procedural skeleton whose body and dependents flag are read live from a plugin instance's
 * resolved skeleton output under the stored key. Each read first looks up the plugin instance in
 * the graph and then looks up the output table. Either read throws if the instance is no longer in
 * the collection or the key has no entry.
 */
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
	public sealed class ProceduralResolvedSkeleton
	: ProceduralSkeleton<ResolvedSkeleton, ResolvedBone, ResolvedBoneId, ProceduralResolvedSkeletonId, PluginResolvedSkeletonOutputKey>, IProceduralObject
	{
		public ProceduralResolvedSkeleton(
			ProceduralResolvedSkeletonId id,
			Graph graph,
			PluginInstanceId pluginInstanceId,
			PluginResolvedSkeletonOutputKey pluginSkeletonOutputKey
		) : base(
			id,
			graph,
			pluginInstanceId,
			pluginSkeletonOutputKey
		) {}

		public override ResolvedSkeleton SkeletonBody {
			get {
				return this.Project.PluginInstanceCollection.Get(this.PluginInstanceId).ResolvedSkeletonOutputs[this.PluginSkeletonOutputKey].OutputSkeleton;
			}
		}

		public override bool NeedsUpdateDependents {
			get {
				return this.Project.PluginInstanceCollection.Get(this.PluginInstanceId).ResolvedSkeletonOutputs[this.PluginSkeletonOutputKey].NeedsUpdateDependents;
			}
		}
	}
}
