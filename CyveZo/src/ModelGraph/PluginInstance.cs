/*
 * Hosts one plugin implementation inside a graph, owning its input table and six output tables by
 * kind, and tracking whether it needs an update. A single PluginImplementationArgs is built in the
 * constructor over these same dictionaries and refreshed before each Initialize or Update call, so
 * the implementation reads and writes this instance's own tables. SetInput and MarkNeedsUpdate
 * raise NeedsUpdate, and the implementation lowers it by calling NotifyUpdated, which is bound to
 * OnUpdateNotified. Disposing the instance disposes its implementation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.ModelGraph
{
	public sealed class PluginInstance : IDisposable
	{
		public PluginInstanceId Id { get; private set; }
		public PluginId PluginId { get; private set; }

		public Graph Project { get; private set; }
		public IPluginImplementation PluginImplementation { get; private set; }

		public Dictionary<PluginInputKey, PluginInput> Inputs { get; private set; }

		public Dictionary<PluginTextureOutputKey, PluginTextureOutput> TextureOutputs { get; private set; }
		public Dictionary<PluginResolvedMeshOutputKey, PluginResolvedMeshOutput> ResolvedMeshOutputs { get; private set; }
		public Dictionary<PluginUnresolvedMeshOutputKey, PluginUnresolvedMeshOutput> UnresolvedMeshOutputs { get; private set; }
		public Dictionary<PluginResolvedSkeletonOutputKey, PluginResolvedSkeletonOutput> ResolvedSkeletonOutputs { get; private set; }
		public Dictionary<PluginUnresolvedSkeletonOutputKey, PluginUnresolvedSkeletonOutput> UnresolvedSkeletonOutputs { get; private set; }
		public Dictionary<PluginAnyOutputKey, PluginAnyOutput> AnyOutputs { get; private set; }

		public bool NeedsUpdate { get; private set; }

		/// <summary>
		/// Reused for every call into the implementation instead of allocating new args each time.
		/// </summary>
		private readonly PluginImplementationArgs _cachedPluginImplementationArgs;


		public PluginInstance(
			PluginInstanceId id,
			PluginId pluginId,
			Graph graph,
			IPluginImplementation pluginImplementation
		)
		{
			this.Id = id;
			this.PluginId = pluginId;
			this.Project = graph;
			this.PluginImplementation = pluginImplementation;
			this.Inputs = new Dictionary<PluginInputKey, PluginInput>();
			this.TextureOutputs = new Dictionary<PluginTextureOutputKey, PluginTextureOutput>();
			this.ResolvedMeshOutputs = new Dictionary<PluginResolvedMeshOutputKey, PluginResolvedMeshOutput>();
			this.UnresolvedMeshOutputs = new Dictionary<PluginUnresolvedMeshOutputKey, PluginUnresolvedMeshOutput>();
			this.ResolvedSkeletonOutputs = new Dictionary<PluginResolvedSkeletonOutputKey, PluginResolvedSkeletonOutput>();
			this.UnresolvedSkeletonOutputs = new Dictionary<PluginUnresolvedSkeletonOutputKey, PluginUnresolvedSkeletonOutput>();
			this.AnyOutputs = new Dictionary<PluginAnyOutputKey, PluginAnyOutput>();
			// A new instance begins needing an update, so the first InvokeUpdate passes
			// NeedsUpdate as true.
			this.NeedsUpdate = true;

			// Shares the same dictionary objects as this instance, so entries the implementation
			// puts in the output tables show up in this instance's properties.
			this._cachedPluginImplementationArgs = new PluginImplementationArgs(
				this.Project,
				this.Inputs,
				this.TextureOutputs,
				this.ResolvedMeshOutputs,
				this.UnresolvedMeshOutputs,
				this.ResolvedSkeletonOutputs,
				this.UnresolvedSkeletonOutputs,
				this.AnyOutputs,
				this.NeedsUpdate,
				this.OnUpdateNotified
			);
		}

		public void InvokeInitialize()
		{
			var pluginImplementationArgs = GetPluginImplementationArgs();
			this.PluginImplementation.Initialize(pluginImplementationArgs);
		}

		/// <summary>
		/// Returns whatever the implementation's Update reports; sync is passed through unchanged.
		/// </summary>
		public bool InvokeUpdate(bool sync)
		{
			var pluginImplementationArgs = GetPluginImplementationArgs();
			try {
				return this.PluginImplementation.Update(pluginImplementationArgs, sync);
			}
			finally {
			}
		}

		/// <summary>
		/// Resets NeedsUpdateDependents on every output of all six kinds; the Inputs table is left
		/// as is.
		/// </summary>
		public void ClearNeedsUpdateDependents()
		{
			foreach (var textureOutput in this.TextureOutputs.Values) {
				textureOutput.NeedsUpdateDependents = false;
			}
			foreach (var unresolvedMeshOutput in this.UnresolvedMeshOutputs.Values) {
				unresolvedMeshOutput.NeedsUpdateDependents = false;
			}
			foreach (var resolvedMeshOutput in this.ResolvedMeshOutputs.Values) {
				resolvedMeshOutput.NeedsUpdateDependents = false;
			}
			foreach (var unresolvedSkeletonOutput in this.UnresolvedSkeletonOutputs.Values) {
				unresolvedSkeletonOutput.NeedsUpdateDependents = false;
			}
			foreach (var resolvedSkeletonOutput in this.ResolvedSkeletonOutputs.Values) {
				resolvedSkeletonOutput.NeedsUpdateDependents = false;
			}
			foreach (var anyOutput in this.AnyOutputs.Values) {
				anyOutput.NeedsUpdateDependents = false;
			}
		}

		private PluginImplementationArgs GetPluginImplementationArgs()
		{
			// Project and the dictionaries are set only in the constructor, so in this class
			// NeedsUpdate is the one value this refresh actually brings up to date.
			this._cachedPluginImplementationArgs.Update(
				this.Project,
				this.Inputs,
				this.TextureOutputs,
				this.ResolvedMeshOutputs,
				this.UnresolvedMeshOutputs,
				this.ResolvedSkeletonOutputs,
				this.UnresolvedSkeletonOutputs,
				this.AnyOutputs,
				this.NeedsUpdate
			);
			return this._cachedPluginImplementationArgs;
		}

		public void SetInput(PluginInputKey key, object inputReference)
		{
			// Throws KeyNotFoundException if no input was registered under key.
			var input = this.Inputs[key];
			// object.Equals treats two nulls as equal and otherwise calls Equals. Passing a value
			// equal to the current one therefore leaves the flag alone; for example, null followed
			// by null does not mark an update.
			if (!object.Equals(input.Reference, inputReference)) {
				input.Reference = inputReference;
				this.MarkNeedsUpdate();
			}
		}

		public void MarkNeedsUpdate()
		{
			this.NeedsUpdate = true;
		}

		/// <summary>
		/// Bound as NotifyUpdated. It clears this instance's flag, but the cached args keep their
		/// copied NeedsUpdate until the next GetPluginImplementationArgs.
		/// </summary>
		private void OnUpdateNotified()
		{
			this.NeedsUpdate = false;
		}

		public void Dispose()
		{
			this.PluginImplementation.Dispose();
		}
	}
}
