/*
 * Holds an immutable snapshot of one layer-tree node: its id, opacity, composition mode,
 * visibility, body type and the group or raster meta, as built by LayerTree.GetMeta. Two snapshots
 * are equal when all of these match, recursing into the body metas. Comparing an older and a newer
 * snapshot therefore shows whether the node or anything below it changed.
 */
using System;
using UnityEngine;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class LayerTreeMeta : IEquatable<LayerTreeMeta>
    {
        private LayerGroupMeta _layerGroup;
        private RasterLayerMeta _rasterLayer;

        public string NodeId { get; }
        public LayerTreeType LayerTreeType { get; }
        public float Opacity { get; }
        public bool Visibility { get; }
        public CompositionMode CompositionMode { get; }

        public LayerGroupMeta LayerGroup
        {
            get
            {
                // As with the node it describes, asking for the body not in use throws rather than
                // returning null.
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

        public RasterLayerMeta RasterLayer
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

        public LayerTreeMeta(
            string nodeId,
            float opacity,
            CompositionMode compositionMode,
            bool visibility,
            LayerTreeType layerTreeType,
            LayerGroupMeta layerGroup,
            RasterLayerMeta rasterLayer
        )
        {
            NodeId = nodeId;
            Opacity = opacity;
            CompositionMode = compositionMode;
            Visibility = visibility;
            LayerTreeType = layerTreeType;
            _layerGroup = layerGroup;
            _rasterLayer = rasterLayer;
        }

        public bool Equals(LayerTreeMeta other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Opacity uses Mathf.Approximately, so values that differ only by float rounding still
            // count as equal. The static Equals calls treat two null bodies as equal and a single
            // null as different.
            return NodeId == other.NodeId
                && Mathf.Approximately(Opacity, other.Opacity)
                && CompositionMode == other.CompositionMode
                && Visibility == other.Visibility
                && Equals(_layerGroup, other._layerGroup)
                && Equals(_rasterLayer, other._rasterLayer)
                && LayerTreeType == other.LayerTreeType;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var meta = obj as LayerTreeMeta;
            return meta != null && Equals(meta);
        }

        /// <summary>
        /// A constant hash stays consistent with Equals, including its approximate opacity test,
        /// but every instance falls into one bucket of a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }
}
