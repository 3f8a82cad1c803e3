/*
 * Bundles what a plugin implementation receives: the graph, its input table, six output tables
 * split by kind, the NeedsUpdate flag and a callback. The constructor sets all of these. Update
 * replaces every member except the callback, so one object can be reused across calls while
 * NotifyUpdated keeps the same target.
 */
using System.Collections.Generic;

namespace CyveZo.ModelGraph
{
	public sealed class PluginImplementationArgs
	{
		public Graph Project { get; private set; }
		public Dictionary<PluginInputKey, PluginInput> Inputs { get; private set; }
		public Dictionary<PluginTextureOutputKey, PluginTextureOutput> TextureOutputs { get; private set; }
		public Dictionary<PluginResolvedMeshOutputKey, PluginResolvedMeshOutput> ResolvedMeshOutputs { get; private set; }
		public Dictionary<PluginUnresolvedMeshOutputKey, PluginUnresolvedMeshOutput> UnresolvedMeshOutputs { get; private set; }
		public Dictionary<PluginResolvedSkeletonOutputKey, PluginResolvedSkeletonOutput> ResolvedSkeletonOutputs { get; private set; }
		public Dictionary<PluginUnresolvedSkeletonOutputKey, PluginUnresolvedSkeletonOutput> UnresolvedSkeletonOutputs { get; private set; }
		public Dictionary<PluginAnyOutputKey, PluginAnyOutput> AnyOutputs { get; private set; }
		/// <summary>
		/// A copy of the flag taken when the args were built or last updated; it does not follow
		/// later changes to the owner's flag.
		/// </summary>
		public bool NeedsUpdate { get; private set; }
		/// <summary>
		/// Callback the implementation invokes after updating; its effect is whatever the supplier
		/// bound to it.
		/// </summary>
		public NotifyUpdatedDelegate NotifyUpdated { get; private set; }

		public PluginImplementationArgs(
			Graph graph,
			Dictionary<PluginInputKey, PluginInput> inputs,
			Dictionary<PluginTextureOutputKey, PluginTextureOutput> textureOutputs,
			Dictionary<PluginResolvedMeshOutputKey, PluginResolvedMeshOutput> resolvedMeshOutputs,
			Dictionary<PluginUnresolvedMeshOutputKey, PluginUnresolvedMeshOutput> unresolvedMeshOutputs,
			Dictionary<PluginResolvedSkeletonOutputKey, PluginResolvedSkeletonOutput> resolvedSkeletonOutputs,
			Dictionary<PluginUnresolvedSkeletonOutputKey, PluginUnresolvedSkeletonOutput> unresolvedSkeletonOutputs,
			Dictionary<PluginAnyOutputKey, PluginAnyOutput> anyOutputs,
			bool needsUpdate,
			NotifyUpdatedDelegate notifyUpdated
		)
		{
			this.Project = graph;
			this.Inputs = inputs;
			this.TextureOutputs = textureOutputs;
			this.ResolvedMeshOutputs = resolvedMeshOutputs;
			this.UnresolvedMeshOutputs = unresolvedMeshOutputs;
			this.ResolvedSkeletonOutputs = resolvedSkeletonOutputs;
			this.UnresolvedSkeletonOutputs = unresolvedSkeletonOutputs;
			this.AnyOutputs = anyOutputs;
			this.NeedsUpdate = needsUpdate;
			this.NotifyUpdated = notifyUpdated;
		}

		/// <summary>
		/// Takes the constructor's values minus the callback, so reusing this object never rebinds
		/// NotifyUpdated.
		/// </summary>
		public void Update(
			Graph graph,
			Dictionary<PluginInputKey, PluginInput> inputs,
			Dictionary<PluginTextureOutputKey, PluginTextureOutput> textureOutputs,
			Dictionary<PluginResolvedMeshOutputKey, PluginResolvedMeshOutput> resolvedMeshOutputs,
			Dictionary<PluginUnresolvedMeshOutputKey, PluginUnresolvedMeshOutput> unresolvedMeshOutputs,
			Dictionary<PluginResolvedSkeletonOutputKey, PluginResolvedSkeletonOutput> resolvedSkeletonOutputs,
			Dictionary<PluginUnresolvedSkeletonOutputKey, PluginUnresolvedSkeletonOutput> unresolvedSkeletonOutputs,
			Dictionary<PluginAnyOutputKey, PluginAnyOutput> anyOutputs,
			bool needsUpdate
		)
		{
			this.Project = graph;
			this.Inputs = inputs;
			this.TextureOutputs = textureOutputs;
			this.ResolvedMeshOutputs = resolvedMeshOutputs;
			this.UnresolvedMeshOutputs = unresolvedMeshOutputs;
			this.ResolvedSkeletonOutputs = resolvedSkeletonOutputs;
			this.UnresolvedSkeletonOutputs = unresolvedSkeletonOutputs;
			this.AnyOutputs = anyOutputs;
			this.NeedsUpdate = needsUpdate;
		}

		/// <summary>
		/// Parameterless void callback type used for NotifyUpdated.
		/// </summary>
		public delegate void NotifyUpdatedDelegate();
	}
}
