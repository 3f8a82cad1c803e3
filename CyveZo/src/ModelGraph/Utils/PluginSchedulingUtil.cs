/*
 * Orders a graph's plugin instances so that each plugin comes after every plugin whose outputs it
 * reads. Schedule gathers all plugins and all procedural objects (textures, meshes, skeletons and
 * intermediate objects). GenerateGraph links them into a directed graph with edges from a
 * producing plugin to its objects and from each object to the plugins that consume it. A
 * depth-first topological sort emits each node after all its downstream nodes; only plugin nodes
 * are kept, and the list is reversed so producers come first. A dependency cycle makes the sort
 * throw InvalidOperationException.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;
using CyveZo.ModelGraph;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph.Utils
{
    public static class PluginSchedulingUtil
    {
        /// <summary>
        /// Shared by every node that has no outgoing edges, so it must stay empty.
        /// </summary>
        private static readonly List<INode> s_emptyNodeList = new
            List<INode>();

        /// <summary>
        /// Reused between calls and cleared at the start of each Schedule; the list that is
        /// returned is a separate copy built by ToList.
        /// </summary>
        private static readonly List<PluginInstance> s_Schedule_plugins = new List<PluginInstance>();

        private static readonly List<IProceduralObject> s_Schedule_proceduralObjects = new List<IProceduralObject>();

        /// <summary>
        /// プラグインを順序よくソートして返す
        /// </summary>
        /// <param name="modelGraph"></param>
        /// <returns></returns>
        public static List<PluginInstance> Schedule(Graph modelGraph) {
            s_Schedule_plugins.Clear();
            s_Schedule_proceduralObjects.Clear();

            // Every plugin becomes a node, including ones with no inputs or outputs, so all of
            // them appear in the result.
            s_Schedule_plugins.AddRange(modelGraph.PluginInstanceCollection.GetPlugins());

            var proceduralTextures = modelGraph.ProceduralTextureCollection.GetTextures();
            var proceduralUnresolvedMeshes = modelGraph.ProceduralUnresolvedMeshCollection.GetMeshes();
            var proceduralResolvedMeshes = modelGraph.ProceduralResolvedMeshCollection.GetMeshes();
            var proceduralUnresolvedSkeletons = modelGraph.ProceduralUnresolvedSkeletonCollection.GetSkeletons();
            var proceduralResolvedSkeletons = modelGraph.ProceduralResolvedSkeletonCollection.GetSkeletons();
            var intermediateObjects = modelGraph.IntermediateObjectCollection.GetIntermediateObjects();

            // Only ProceduralObjectId and PluginInstanceId are read from each object, so the
            // wrapped objects themselves are collected.
            s_Schedule_proceduralObjects.AddRange(proceduralTextures.Select(wrapped => wrapped.UnsafeGetWithoutLoading()));
            s_Schedule_proceduralObjects.AddRange(proceduralUnresolvedMeshes.Select(wrapped => wrapped.UnsafeGetWithoutLoading()));
            s_Schedule_proceduralObjects.AddRange(proceduralResolvedMeshes.Select(wrapped => wrapped.UnsafeGetWithoutLoading()));
            s_Schedule_proceduralObjects.AddRange(proceduralUnresolvedSkeletons.Select(wrapped => wrapped.UnsafeGetWithoutLoading()));
            s_Schedule_proceduralObjects.AddRange(proceduralResolvedSkeletons.Select(wrapped => wrapped.UnsafeGetWithoutLoading()));
            s_Schedule_proceduralObjects.AddRange(intermediateObjects);

            // Example: plugin A produces texture T and plugin B reads T, giving edges A to T and T
            // to B; the sort yields [B, T, A], filtering leaves [B, A], and reversing gives [A,
            // B].
            var scheduled = TopologicalSortInv(GenerateGraph(s_Schedule_plugins, s_Schedule_proceduralObjects))
                .OfType<PluginNode>() // extract
                .Select(pluginNode => pluginNode.pluginInstance) // extract
                .ToList();
            scheduled.Reverse();

            return scheduled;
        }

        /// <summary>
        /// グラフのノードの集合を生成します
        /// </summary>
        /// <param name="plugins"></param>
        /// <returns></returns>
        private static IEnumerable<INode> GenerateGraph(
            List<PluginInstance> plugins,
            List<IProceduralObject> proceduralObjects)
        {
            // ToDictionary throws ArgumentException if two plugins share an Id; the same holds for
            // duplicate procedural object ids below.
            var pluginNodes = plugins
                .ToDictionary(
                    plugin => plugin.Id,
                    plugin => new PluginNode(plugin));

            var proceduralObjectNodes = proceduralObjects
                .ToDictionary(
                    proceduralObject => proceduralObject.ProceduralObjectId,
                    _ => new ProceduralObjectNode());

            // Each map collects a node's outgoing edges keyed by its id; ids without a node are
            // collected too but are never copied onto a node.
            var pluginDestinations = new Dictionary<PluginInstanceId, List<INode>>();
            var proceduralObjectDestinations = new Dictionary<IProceduralObjectId, List<INode>>();

            /*
                この段階ではあるプラグインがその出力を使って計算するプラグインをまだ作成できていない
                代わりにそれぞれのIProceduralObjectfromからtoへの有向グラフを例えばtoのIDから必ず検索できるような
                Dictionary<IProceduralObjectId,List<IntermediateScheduleDataKey>>を作る
                */
            CreatePluginDestinationsForProceduralObjects(pluginDestinations, proceduralObjectNodes, proceduralObjects);

            /*
                この後に続く処理で、あるIProceduralObjectが他のいくつかのIProceduralObjectのfromになっている可能性がある
                それらのtoを簡単にたどれるような辞書を作る。
                ProceduralTextureがIProceduralObject #1である
                ProceduralTextureを使う計算クラスがResourceIdを２つ持っていて、

                PluginInstance ProceduralTextureRecipe1 より
                #1 が null
                が入っている

                PluginInstance Arithmetic #1 より
                #1 #1
                が入っているとき
                それぞれのIProceduralObjectからIProceduralObjectTargetPluginとしてkeyDictに辞書登録する

                KeyValuePair<#1(procedural texture), List<#1(procedural texture targeted plugin , #1(arithmetic target plugin)>>
                */
            CreateProceduralObjectDestinationsForPlugin(proceduralObjectDestinations, pluginNodes, plugins);

            /*
                ここまでで作ったそれぞれのProceduralObjectからPurePluginへの共有IntermediateScheduleDataKeyのDictionaryを、
                それぞれのPurePluginのNodeのDestinationに収めるようにする
                */
            SetPluginDestinationToNode(pluginNodes, pluginDestinations);

            SetProceduralObjectDestinationToNode(proceduralObjectNodes, proceduralObjectDestinations);

            // Plugin nodes come first in the sequence, so the sort starts its searches from
            // plugins.
            return pluginNodes.Values.Cast<INode>().Concat(proceduralObjectNodes.Values.Cast<INode>());
        }


        private static void CreatePluginDestinationsForProceduralObjects(
            Dictionary<PluginInstanceId, List<INode>> pluginDestinations,
            Dictionary<IProceduralObjectId, ProceduralObjectNode> proceduralObjectNodes,
            List<IProceduralObject> proceduralObjects) {
            foreach(var proceduralObject in proceduralObjects) {
                var proceduralObjectId = proceduralObject.ProceduralObjectId;
                // The object's PluginInstanceId names its producer, so the edge runs from that
                // plugin's node to this object's node.
                var destinationPluginInstanceId = proceduralObject.PluginInstanceId;

                // An id without a plugin node still gets an entry here, but
                // SetPluginDestinationToNode never reads it.
                if (!pluginDestinations.TryGetValue(destinationPluginInstanceId, out var dest))
                {
                    dest = new List<INode>();
                    pluginDestinations.Add(destinationPluginInstanceId, dest);
                }

                dest.Add(proceduralObjectNodes[proceduralObjectId]);
            }
        }

        private static void CreateProceduralObjectDestinationsForPlugin(
            Dictionary<IProceduralObjectId, List<INode>> proceduralObjectDestinations,
            Dictionary<PluginInstanceId, PluginNode> pluginNodes,
            List<PluginInstance> plugins)
        {
            foreach (var plugin in plugins)
            {
                foreach (var input in plugin.Inputs.Values)
                {
                    // Only direct procedural-object references and collections of them create
                    // edges; any other input kind is ignored.
                    if(input.Reference is IProceduralObjectId) {
                        // input is IProceduralObjectId
                        IProceduralObjectId proceduralObject = (IProceduralObjectId)input.Reference;

                        if (!proceduralObjectDestinations.TryGetValue(proceduralObject, out var destNodes))
                        {
                            destNodes = new List<INode>();
                            proceduralObjectDestinations.Add(proceduralObject, destNodes);
                        }

                        // A plugin that reads the same object through two inputs is added twice;
                        // the second visit in the sort returns at once on its Parmanent mark.
                        destNodes.Add(pluginNodes[plugin.Id]);
                    } else if (input.Reference is IPluginInputCollection) {
                        // input is IPluginInputCollection

                        IPluginInputCollection inputCollection = (IPluginInputCollection)input.Reference;

                        // Collection elements that are not IProceduralObjectId are skipped.
                        foreach(var collectionInput in (IEnumerable<object>)inputCollection) {
                            if(collectionInput is IProceduralObjectId) {
                                IProceduralObjectId proceduralObject = (IProceduralObjectId)collectionInput;

                                if (!proceduralObjectDestinations.TryGetValue(proceduralObject, out var destNodes))
                                {
                                    destNodes = new List<INode>();
                                    proceduralObjectDestinations.Add(proceduralObject, destNodes);
                                }

                                destNodes.Add(pluginNodes[plugin.Id]);
                            }
                        }
                    }
                }
            }
        }

        private static void SetPluginDestinationToNode(
            Dictionary<PluginInstanceId, PluginNode> pluginNodes,
            Dictionary<PluginInstanceId, List<INode>> pluginDestinations)
        {
            foreach (var pair in pluginNodes)
            {
                var id = pair.Key;
                var pluginNode = pair.Value;

                // TryGetValue leaves dest null when the plugin produces no objects, and the
                // fallback turns that into the shared empty list.
                pluginDestinations.TryGetValue(id, out var dest);
                pluginNode.Destination = dest ?? s_emptyNodeList;
            }
        }

        private static void SetProceduralObjectDestinationToNode(
            Dictionary<IProceduralObjectId, ProceduralObjectNode> proceduralObjectNodes,
            Dictionary<IProceduralObjectId, List<INode>> proceduralObjectDestinations)
        {
            foreach (var pair in proceduralObjectNodes)
            {
                var id = pair.Key;
                var node = pair.Value;

                proceduralObjectDestinations.TryGetValue(id, out var dest);
                // Objects that no plugin reads get the shared empty list, which makes them end
                // points of the graph.
                node.Destination = dest ?? s_emptyNodeList;
            }
        }


        /// <summary>
        /// def topological_sort_inv(nodes):
        /// unmarked_nodes = list(nodes)
        /// result = []
        /// while len( unmarked_nodes ) > 0 :
        ///     _topological_sort_inv_aux(unmarked_nodes[0], result)
        /// return result
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private static List<INode> TopologicalSortInv(IEnumerable<INode> nodes)
        {
            var sorted = new List<INode>();

            var markDictionary = new Dictionary<INode, Mark>();

            // Nodes already marked by an earlier search are skipped, so each node is visited once
            // across all starting points.
            foreach (var node in nodes)
            {
                if (markDictionary.ContainsKey(node))
                {
                    continue;
                }

                TopologicalSortInvAux(markDictionary, sorted, node);
            }

            return sorted;
        }

        /// <summary>
        /// Temporary marks nodes on the current search path; Parmanent marks nodes whose whole
        /// downstream part has already been emitted.
        /// </summary>
        private enum Mark
        {
            Temporary,
            Parmanent,
        }


        /// <summary>
        /// def _topological_sort_inv_aux(node, result):
        /// if "tmp" in node.get_mark() :
        ///     raise TypeError("Not a DAG")
        /// if "par" in node.mark() :
        ///     return;
        /// node.set_mark("tmp")
        /// for node_next in node.destinations() :
        ///     _topological_sort_inv_aux(node_next, result)
        /// node.set_mark("par")
        /// result.append(node)
        /// </summary>
        /// <param name="markDictionary"></param>
        /// <param name="result"></param>
        /// <param name="node"></param>
        private static void TopologicalSortInvAux(
            Dictionary<INode, Mark> markDictionary,
            List<INode> result,
            INode node)
        {
            if (markDictionary.TryGetValue(node, out var nodeMark))
            {
                switch (nodeMark)
                {
                    // Reaching a node that is still on the current path means the edges form a
                    // cycle, so no valid plugin order exists.
                    case Mark.Temporary:
                        throw new System.InvalidOperationException("Not a DAG");
                    case Mark.Parmanent:
                        return;
                }
            }

            // Marked before recursing so that a path leading back to this node is detected as a
            // cycle.
            markDictionary.Add(node, Mark.Temporary);

            foreach (var nextNode in node.Destination)
            {
                // Recursion depth grows with the longest dependency chain.
                TopologicalSortInvAux(markDictionary, result, nextNode);
            }

            markDictionary[node] = Mark.Parmanent;

            // Appended only after all its destinations, so every node appears after everything
            // downstream of it.
            result.Add(node);
        }

        private interface INode
        {
            List<INode> Destination { get; set; }
        }

        private class PluginNode : INode
        {
            /// <summary>
            /// The plugin this node stands for; Schedule reads it back after sorting.
            /// </summary>
            public PluginInstance pluginInstance;
            public List<INode> Destination { get; set; }

            public PluginNode(PluginInstance pluginInstance)
            {
                this.pluginInstance = pluginInstance;
                // Null until SetPluginDestinationToNode assigns a list, which must happen before
                // sorting because the sort enumerates it.
                this.Destination = null;
            }
        }

        private class ProceduralObjectNode : INode
        {
            /// <summary>
            /// Carries only edges; the object itself is not kept, since Schedule returns plugins
            /// only.
            /// </summary>
            public List<INode> Destination { get; set; }

            public ProceduralObjectNode()
            {
                this.Destination = null;
            }
        }
    }
}
