/*
 * Stands for one output of one plugin instance. It stores the graph, the plugin instance id and
 * the output key. Both Object and NeedsUpdateDependents look the output up again on every read, so
 * they follow the plugin's current output instead of a stored copy.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
    public sealed class IntermediateObject : IProceduralObject
    {
        /// <summary>
        /// The same id, seen through the IProceduralObjectId interface.
        /// </summary>
        public IProceduralObjectId ProceduralObjectId => Id;
        public IntermediateObjectId Id { get; private set; }
        public Graph Project { get; private set; }
        public PluginInstanceId PluginInstanceId { get; private set; }
        public PluginAnyOutputKey PluginAnyOutputKey { get; private set; }

        public IntermediateObject(IntermediateObjectId id, Graph graph, PluginInstanceId pluginInstanceId, PluginAnyOutputKey pluginAnyOutputKey)
        {
            this.Id = id;
            this.Project = graph;
            this.PluginInstanceId = pluginInstanceId;
            this.PluginAnyOutputKey = pluginAnyOutputKey;
        }

        public object Object => this.Project.PluginInstanceCollection.Get(this.PluginInstanceId).AnyOutputs[this.PluginAnyOutputKey].OutputObject;

        public bool NeedsUpdateDependents => this.Project.PluginInstanceCollection.Get(this.PluginInstanceId).AnyOutputs[this.PluginAnyOutputKey].NeedsUpdateDependents;
    }
}
