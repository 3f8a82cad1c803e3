/*
 * Holds the per-node parameters used by layer-tree nodes and the generic node base the concrete
 * node types derive from. A node carries an id, a parameter set and one body, either a layer group
 * or a raster layer, chosen by LayerTreeType. The typed accessors throw when the other body is
 * asked for. The static factories build nodes, the lookup methods search the tree by node id by
 * recursing into groups through the group type, and GetMeta builds an equality-comparable snapshot
 * of the node.
 */
using System;
using UnityEngine;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class LayerTreeParameterSet
    {
        public string Name { get; set; } = "";
        public float Opacity { get; set; }
        public bool Visibility { get; set; }
        public CompositionMode CompositionMode { get; set; }

        /// <summary>
        /// All four fields are value types or strings, so the copy shares no mutable state with
        /// this set.
        /// </summary>
        public LayerTreeParameterSet CloneSpecificDeep()
        {
            return new LayerTreeParameterSet()
            {
                Name = Name,
                Opacity = Opacity,
                Visibility = Visibility,
                CompositionMode = CompositionMode,
            };
        }

        /// <summary>
        /// Only the name changes: "Layer" with postfix " copy" becomes "Layer copy". Opacity,
        /// visibility and composition mode carry over.
        /// </summary>
        public LayerTreeParameterSet Duplicate(string copyPostfix)
        {
            return new LayerTreeParameterSet()
            {
                Name = Name + copyPostfix,
                Opacity = Opacity,
                Visibility = Visibility,
                CompositionMode = CompositionMode,
            };
        }
    }
}

namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// The first type parameter is the deriving class itself, so factories and lookups return the
    /// concrete node type. Its new() constraint lets CreateLayerGroup and CreateRasterLayer create
    /// instances.
    /// </summary>
    public abstract class LayerTree<DerivedLayerTree, DerivedLayerGroup, DerivedRasterLayer> : CyveZo.Common.Algorithm.LayerCompositionUtil.ILayerTree
        where DerivedLayerTree : LayerTree<DerivedLayerTree, DerivedLayerGroup, DerivedRasterLayer>, new()
        where DerivedLayerGroup : LayerGroup<DerivedLayerTree, DerivedLayerGroup, DerivedRasterLayer>, ILayerGroup
        where DerivedRasterLayer : class, IRasterLayer
    {
        public string NodeId { get; protected set; }

        public LayerTreeType LayerTreeType { get; protected set; }

        public LayerTreeParameterSet ParameterSet { get; set; }

        /// <summary>
        /// Only the field matching LayerTreeType is set. Subclasses assign it directly when loading
        /// or cloning.
        /// </summary>
        protected DerivedLayerGroup _layerGroup;
        public DerivedLayerGroup LayerGroup
        {
            get
            {
                // The tag is checked before the field, so asking a raster node for its group
                // throws with the type check rather than the null check.
                if (LayerTreeType != LayerTreeType.LayerGroup)
                {
                    throw new InvalidOperationException();
                }
                if (_layerGroup == null)
                {
                    throw new InvalidOperationException();
                }
                return _layerGroup;
            }
        }

        protected DerivedRasterLayer _rasterLayer;
        public DerivedRasterLayer RasterLayer
        {
            get
            {
                if (LayerTreeType != LayerTreeType.RasterLayer)
                {
                    throw new InvalidOperationException();
                }
                if (_rasterLayer == null)
                {
                    throw new InvalidOperationException();
                }
                return _rasterLayer;
            }
        }

        public CyveZo.Common.Algorithm.LayerCompositionUtil.ILayerGroup AbstractLayerGroup => LayerGroup;
        public CyveZo.Common.Algorithm.LayerCompositionUtil.IRasterLayer AbstractRasterLayer => (CyveZo.Common.Algorithm.LayerCompositionUtil.IRasterLayer)RasterLayer;

        /// <summary>
        /// Leaves LayerTreeType at its default and both bodies null. A factory or a subclass must
        /// set them before the accessors can succeed.
        /// </summary>
        protected LayerTree()
        {
            NodeId = null;
            ParameterSet = new LayerTreeParameterSet();
        }

        public static DerivedLayerTree CreateLayerGroup(
            string nodeId,
            LayerTreeParameterSet parameterSet,
            DerivedLayerGroup layerGroup
        )
        {
            var result = new DerivedLayerTree();
            result.NodeId = nodeId;
            // The parameter set is cloned, so the caller's instance stays separate from the
            // node's, but the layer group is stored by reference.
            result.ParameterSet = parameterSet.CloneSpecificDeep();
            result.LayerTreeType = LayerTreeType.LayerGroup;
            result._layerGroup = layerGroup;
            return result;
        }

        public static DerivedLayerTree CreateRasterLayer(
            string nodeId,
            LayerTreeParameterSet parameterSet,
            DerivedRasterLayer rasterLayer
        )
        {
            var result = new DerivedLayerTree();
            result.NodeId = nodeId;
            result.ParameterSet = parameterSet.CloneSpecificDeep();
            result.LayerTreeType = LayerTreeType.RasterLayer;
            result._rasterLayer = rasterLayer;
            return result;
        }

        public LayerTreeMeta GetMeta()
        {
            var nodeId = NodeId;
            var opacity = ParameterSet.Opacity;            
            var compositionMode = ParameterSet.CompositionMode;
            var visibility = ParameterSet.Visibility;
            var layerTreeType = LayerTreeType;
            // Reads the fields rather than the accessors, so the body not in use gives a null meta
            // instead of throwing.
            var layerGroup = ((LayerGroup<DerivedLayerTree, DerivedLayerGroup, DerivedRasterLayer>)_layerGroup)?.GetMeta();
            var rasterLayer = ((IRasterLayer)_rasterLayer)?.GetMeta();

            return new LayerTreeMeta(
                nodeId,
                opacity,
                compositionMode,
                visibility,
                layerTreeType,
                layerGroup,
                rasterLayer
            );
        }

        /// <summary>
        /// Searches depth-first by id. This node is checked first, then a group hands the search to
        /// its children. A raster node that does not match returns null.
        /// </summary>
        public DerivedLayerTree GetLayerTree(string nodeId)
        {
            if (NodeId == nodeId)
            {
                return (DerivedLayerTree)this;
            }

            switch (LayerTreeType)
            {
                case LayerTreeType.LayerGroup:
                    return LayerGroup.GetLayerTree(nodeId);
                case LayerTreeType.RasterLayer:
                    return default;
                default:
                    throw new InvalidOperationException($"Unknown LayerTreeType: {LayerTreeType}");
            }
        }

        /// <summary>
        /// Only group nodes can match, so an id that belongs to a raster node gives default.
        /// </summary>
        public DerivedLayerGroup GetLayerGroup(string nodeId)
        {
            switch (LayerTreeType)
            {
                case LayerTreeType.LayerGroup:
                    if (NodeId == nodeId)
                    {
                        return LayerGroup;
                    }
                    return LayerGroup.GetLayerGroup(nodeId);
                case LayerTreeType.RasterLayer:
                    return default;
                default:
                    throw new InvalidOperationException($"Unknown LayerTreeType: {LayerTreeType}");
            }
        }

        /// <summary>
        /// Mirrors GetLayerGroup: only raster nodes match, and group nodes search their children.
        /// </summary>
        public DerivedRasterLayer GetRasterLayer(string nodeId)
        {
            switch (LayerTreeType)
            {
                case LayerTreeType.LayerGroup:
                    return LayerGroup.GetRasterLayer(nodeId);
                case LayerTreeType.RasterLayer:
                    if (NodeId == nodeId)
                    {
                        return RasterLayer;
                    }
                    return default;
                default:
                    throw new InvalidOperationException($"Unknown LayerTreeType: {LayerTreeType}");
            }
        }
    }
}
