/*
 * Rebuilds an inactive layer tree so its structure matches an active tree while keeping existing
 * raster-layer data. The old inactive tree is first flattened into a map from NodeId to raster
 * layer. The active tree is then walked recursively, copying node IDs and deep-cloned parameter
 * sets. Each active raster layer either updates the inactive layer with the same NodeId through
 * CreateSyncedWithActive or becomes a new one through CreateNewWithActive. Groups are rebuilt
 * rather than matched, and raster layers absent from the active tree are left out.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using System;
using Google.Protobuf;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Draw.TiledBitmap;
using System.Collections.Generic;
using System.Linq;


namespace CyveZo.Common.Algorithm {
	public static class LayerTreeSynchronizationUtil {
		public static InactiveLayerGroup CreateSyncedWithActive(InactiveLayerGroup inactiveLayerGroup, ActiveLayerGroup activeLayerGroup) {
			var rasterLayers = GetRasterLayers(inactiveLayerGroup);
			return CreateSyncedWithActiveAux(activeLayerGroup, rasterLayers);
		}

		private static InactiveLayerGroup CreateSyncedWithActiveAux(ActiveLayerGroup activeLayerGroup, Dictionary<string, InactiveRasterLayer> rasterLayers) {
			var result = new InactiveLayerGroup();
			result.Children.AddRange(activeLayerGroup.Children.Select(activeChild => CreateSyncedWithActiveAux(activeChild, rasterLayers)));
			return result;
		}

		private static InactiveLayerTree CreateSyncedWithActiveAux(ActiveLayerTree activeLayerTree, Dictionary<string, InactiveRasterLayer> rasterLayers) {
			var layerTreeType = activeLayerTree.LayerTreeType;
			switch (layerTreeType) {
				case LayerTreeType.LayerGroup: {
					var inactiveLayerGroup = CreateSyncedWithActiveAux(activeLayerTree.LayerGroup, rasterLayers);
					return InactiveLayerTree.CreateLayerGroup(activeLayerTree.NodeId, activeLayerTree.ParameterSet.CloneSpecificDeep(), inactiveLayerGroup);
				}
				case LayerTreeType.RasterLayer: {
					// Matching is by NodeId alone, whatever group the layer sat in before, so a
					// raster layer moved to another group keeps its inactive data.
					if (rasterLayers.TryGetValue(activeLayerTree.NodeId, out var currentRasterLayer)) {
						var inactiveRasterLayer = currentRasterLayer.CreateSyncedWithActive(activeLayerTree.RasterLayer);
						return InactiveLayerTree.CreateRasterLayer(activeLayerTree.NodeId, activeLayerTree.ParameterSet.CloneSpecificDeep(), inactiveRasterLayer);
					} else {
						{
							var inactiveRasterLayer = InactiveRasterLayer.CreateNewWithActive(activeLayerTree.RasterLayer);
							return InactiveLayerTree.CreateRasterLayer(activeLayerTree.NodeId, activeLayerTree.ParameterSet.CloneSpecificDeep(), inactiveRasterLayer);
						}
					}
				}
				default: {
					throw new InvalidOperationException(string.Format("Unknown LayerTreeType: {0}", activeLayerTree.LayerTreeType));
				}
			}
		}

		/// <summary>
		/// Collects raster layers from every depth of the tree into one flat map.
		/// </summary>
		private static Dictionary<string, InactiveRasterLayer> GetRasterLayers(InactiveLayerGroup layerGroup) {
			var result = new Dictionary<string, InactiveRasterLayer>();
			GetRasterLayersAux(layerGroup, result);
			return result;
		}

		private static void GetRasterLayersAux(InactiveLayerGroup layerGroup, Dictionary<string, InactiveRasterLayer> result) {
			foreach (var child in layerGroup.Children) {
				GetRasterLayersAux(child, result);
			}
		}

		private static void GetRasterLayersAux(InactiveLayerTree layerTree, Dictionary<string, InactiveRasterLayer> result) {
			var layerTreeType = layerTree.LayerTreeType;
			switch (layerTreeType) {
				case LayerTreeType.LayerGroup: {
					GetRasterLayersAux(layerTree.LayerGroup, result);
					break;
				}
				case LayerTreeType.RasterLayer: {
					// Dictionary.Add throws ArgumentException if two raster layers in the inactive
					// tree share a NodeId.
					result.Add(layerTree.NodeId, layerTree.RasterLayer);
					break;
				}
				default: {
					throw new InvalidOperationException(string.Format("Unknown LayerTreeType: {0}", layerTree.LayerTreeType));
				}
			}
		}
	}
}
