/*
 * Group node of a layer tree that keeps an ordered list of child trees and answers every query by
 * asking those children in turn. GetMeta folds the children into one LayerGroupMeta.
 * AbstractChildren lets the composition algorithm walk the same list through its own interfaces.
 * The three lookups each return the first non-null result a child gives for a node id. The list is
 * the only state, so all of these views always match it.
 */
using System.Collections.Generic;
using System.Linq;
using static CyveZo.Common.Algorithm.LayerCompositionUtil;

namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// Base for a group node; children are kept in list order, and that order takes part in meta
    /// equality.
    /// </summary>
    public abstract class LayerGroup<DerivedLayerTree, DerivedLayerGroup, DerivedRasterLayer> : ILayerGroup, CyveZo.Common.Algorithm.LayerCompositionUtil.ILayerGroup
        where DerivedLayerTree : LayerTree<DerivedLayerTree, DerivedLayerGroup, DerivedRasterLayer>, new()
        where DerivedLayerGroup : LayerGroup<DerivedLayerTree, DerivedLayerGroup, DerivedRasterLayer>
        where DerivedRasterLayer : class, IRasterLayer
    {
        /// <summary>
        /// Must stay non-null: the constructor fills it, and every member below enumerates it
        /// without a check.
        /// </summary>
        public List<DerivedLayerTree> Children { get; set; }

        public LayerGroup()
        {
            Children = new List<DerivedLayerTree>();
        }

        public LayerGroupMeta GetMeta()
        {
            // Children's metas come out in list order, so the array keeps that order; an empty
            // group gives a meta with an empty array.
            return new LayerGroupMeta(Children.Select(child => child.GetMeta()).ToArray());
        }

        /// <summary>
        /// Returns the same List instance, not a copy, so later changes to Children show through.
        /// The covariance of IReadOnlyList&lt;T&gt; lets the derived list pass as the base
        /// interface.
        /// </summary>
        public IReadOnlyList<CyveZo.Common.Algorithm.LayerCompositionUtil.ILayerTree> AbstractChildren => Children;

        /// <summary>
        /// Depth-first search in child order; the first match wins when two nodes share a NodeId.
        /// </summary>
        public DerivedLayerTree GetLayerTree(string nodeId)
        {
            foreach (var child in Children)
            {
                var found = child.GetLayerTree(nodeId);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Same first-match walk as GetLayerTree, asking each child for a group; null when no child
        /// matches or the list is empty.
        /// </summary>
        public DerivedLayerGroup GetLayerGroup(string nodeId)
        {
            foreach (var child in Children)
            {
                var found = child.GetLayerGroup(nodeId);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Same first-match walk again, this time for raster layers.
        /// </summary>
        public DerivedRasterLayer GetRasterLayer(string nodeId)
        {
            foreach (var child in Children)
            {
                var found = child.GetRasterLayer(nodeId);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
