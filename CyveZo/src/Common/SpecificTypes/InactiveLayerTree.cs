/*
 * Converts one layer-tree node between its protobuf form and an in-memory node that holds either a
 * layer group or a raster layer, and builds copies of such nodes. FromProtobuf fills the node id,
 * the shared parameter set and exactly one body, handing the body's data to the group or raster
 * constructors; ToProtobuf writes the same body choice back out. CloneSpecificDeep keeps the node
 * id, while Duplicate makes a fresh id and appends a postfix to names, so a duplicate can sit
 * beside its source in one tree.
 */
using System;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Protobuf.Specifics;
using SerializedByteArray = Google.Protobuf.ByteString;
using SerializedLayerGroup = CyveZo.Protobuf.Specifics.LayerGroup;
using SerializedLayerTree = CyveZo.Protobuf.Specifics.LayerTree;
using SerializedRasterLayer = CyveZo.Protobuf.Specifics.RasterLayer;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class InactiveLayerTree : LayerTree<InactiveLayerTree, InactiveLayerGroup, InactiveRasterLayer>
    {
        public void FromProtobuf(int schemaVersion, TiledBitmapProperty tiledBitmapProperty, SerializedLayerTree serialized)
        {
            NodeId = serialized.NodeId;
            
            ParameterSet = new LayerTreeParameterSet()
            {
                Name = serialized.Name,
                Opacity = serialized.Opacity,
                CompositionMode = serialized.CompositionMode,
                Visibility = serialized.Visibility,
            };

            // The oneof case decides which body is filled. A message with no body set falls to the
            // default branch and throws, so every loaded node has a body that matches its
            // LayerTreeType.
            switch (serialized.BodyCase)
            {
                case SerializedLayerTree.BodyOneofCase.LayerGroup:
                    LayerTreeType = LayerTreeType.LayerGroup;
                    _layerGroup = new InactiveLayerGroup(schemaVersion, tiledBitmapProperty, serialized.LayerGroup);
                    break;
                case SerializedLayerTree.BodyOneofCase.RasterLayer:
                    LayerTreeType = LayerTreeType.RasterLayer;
                    _rasterLayer = new InactiveRasterLayer(schemaVersion, tiledBitmapProperty, serialized.RasterLayer);
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        public SerializedLayerTree ToProtobuf()
        {
            var result = new SerializedLayerTree();
            result.NodeId = NodeId;
            result.Name = ParameterSet.Name;
            result.Opacity = ParameterSet.Opacity;
            result.CompositionMode = ParameterSet.CompositionMode;
            result.Visibility = ParameterSet.Visibility;

            // Only the body matching LayerTreeType is written, so the message carries one oneof
            // case, which is the case FromProtobuf reads back.
            switch (LayerTreeType)
            {
                case LayerTreeType.LayerGroup:
                    result.LayerGroup = _layerGroup.ToProtobuf();
                    break;
                case LayerTreeType.RasterLayer:
                    result.RasterLayer = _rasterLayer.ToProtobuf();
                    break;
                default:
                    throw new NotImplementedException();
            }

            return result;
        }

        internal InactiveLayerTree CloneSpecificDeep()
        {
            var result = new InactiveLayerTree();
            result.NodeId = NodeId;
            result.ParameterSet = ParameterSet.CloneSpecificDeep();
            result.LayerTreeType = LayerTreeType;

            // Only the body matching LayerTreeType is cloned, and the other field stays null as it
            // is in the source.
            switch (LayerTreeType)
            {
                case LayerTreeType.LayerGroup:
                    result._layerGroup = _layerGroup.CloneSpecificDeep();
                    break;
                case LayerTreeType.RasterLayer:
                    result._rasterLayer = _rasterLayer.CloneSpecificDeep();
                    break;
                default:
                    throw new NotImplementedException();
            }

            return result;
        }

        public void ReplaceRasterLayer(
            InactiveRasterLayer syncedRasterLayer
        )
        {
            // Swaps in a raster layer built elsewhere, such as one synced from an active layer,
            // and keeps the node id and parameters. The argument is stored as given.
            if (LayerTreeType != LayerTreeType.RasterLayer)
            {
                throw new InvalidOperationException(
                    "ReplaceRasterLayer can only be executed on RasterLayer"
                );
            }

            _rasterLayer = syncedRasterLayer;
        }

        public InactiveLayerTree Duplicate(string copyPostfix)
        {
            var result = new InactiveLayerTree();
            // Format "N" gives 32 hex digits with no hyphens, so the copy gets an id separate from
            // its source and GetLayerTree lookups can tell the two apart.
            result.NodeId = Guid.NewGuid().ToString("N");
            result.ParameterSet = ParameterSet.Duplicate(copyPostfix);
            result.LayerTreeType = LayerTreeType;

            switch (LayerTreeType)
            {
                case LayerTreeType.LayerGroup:
                    result._layerGroup = _layerGroup.Duplicate(copyPostfix);
                    break;
                case LayerTreeType.RasterLayer:
                    // Raster layers take no postfix, because only the tree parameter set carries a
                    // name.
                    result._rasterLayer = _rasterLayer.Duplicate();
                    break;
                default:
                    throw new NotImplementedException();
            }

            return result;
        }
    }
}
