/*
 * Holds plugin instances by Id and owns their lifetimes. Removing an instance disposes it, and
 * disposing the collection disposes each instance it still holds. ClearAllNeedsUpdateDependents
 * forwards to every instance in turn.
 */
using System;
using System.Collections.Generic;

namespace CyveZo.ModelGraph
{
	public sealed class PluginInstanceCollection : IDisposable
	{
		private Dictionary<PluginInstanceId, PluginInstance> pluginInstances;

		public PluginInstanceCollection()
		{
			this.pluginInstances = new Dictionary<PluginInstanceId, PluginInstance>();
		}

		public void Add(PluginInstance pluginInstance)
		{
			// Throws ArgumentException if an instance with the same Id is already held.
			this.pluginInstances.Add(pluginInstance.Id, pluginInstance);
		}

		public bool Contains(PluginInstanceId id)
		{
			return this.pluginInstances.ContainsKey(id);
		}

		public PluginInstance Get(PluginInstanceId id)
		{
			return this.pluginInstances[id];
		}

		public IEnumerable<PluginInstance> GetPlugins()
		{
			// Returns a live view of the dictionary's values; adding or removing while it is
			// enumerated invalidates the enumeration.
			return this.pluginInstances.Values;
		}

		public void Remove(PluginInstanceId id)
		{
			// The lookup comes first, so a missing id throws before anything changes; the instance
			// is disposed only after it has left the dictionary.
			var pluginInstance = this.pluginInstances[id];
			this.pluginInstances.Remove(id);
			pluginInstance.Dispose();
		}

		public void ClearAllNeedsUpdateDependents()
		{
			foreach (var pluginInstance in this.pluginInstances.Values) {
				pluginInstance.ClearNeedsUpdateDependents();
			}
		}

		public void Dispose()
		{
			foreach (var pluginInstance in this.pluginInstances.Values) {
				pluginInstance.Dispose();
			}
		}
	}
}
