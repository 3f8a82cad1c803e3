/*
 * Holds a tree of inactive layers whose children are either raster layers or nested groups, and
 * edits it by node ID. Most operations walk the children depth-first in list order, descending
 * into groups and stopping at the first node whose ID matches. RasterLayerTrees flattens that walk
 * to raster layers only, and GetNextRasterLayerNodeId uses it to find a layer's successor.
 * ReorderRasterLayers differs from the rest: it only rearranges this group's direct children.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CyveZo.Draw.GPUBitmap;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Protobuf.Specifics;
using CyveZo.Protobuf;
using PixelType = CyveZo.Draw.BitmapFormat.RGBA8.PixelType;


namespace CyveZo.Common.SpecificTypes {
  public sealed class InactiveLayerGroup : LayerGroup<InactiveLayerTree, InactiveLayerGroup, InactiveRasterLayer> {
    public IEnumerable<InactiveLayerTree> RasterLayerTrees {
      // Lazily yields raster layers depth-first, listing a nested group's raster layers at that
      // group's position; groups themselves are not yielded. An unknown tree type throws only when
      // enumeration reaches it.
      get {
        foreach (var child in this.Children) {
          switch (child.LayerTreeType) {
            case LayerTreeType.LayerGroup:
              foreach (var grandChild in child.LayerGroup.RasterLayerTrees) {
                yield return grandChild;
              }
              break;

            case LayerTreeType.RasterLayer:
              yield return child;
              break;

            default:
              throw new InvalidOperationException();
          }
        }
      }
    }

    public InactiveLayerGroup() {
    }

    public InactiveLayerGroup(int schemaVersion, TiledBitmapProperty tiledBitmapProperty, Protobuf.Specifics.LayerGroup serialized) {
      this.FromProtobuf(schemaVersion, tiledBitmapProperty, serialized);
    }


    public void FromProtobuf(int schemaVersion, TiledBitmapProperty tiledBitmapProperty, Protobuf.Specifics.LayerGroup serialized) {
      this.Children = serialized.Children.Select(s => {
        var child = new InactiveLayerTree();
        child.FromProtobuf(schemaVersion, tiledBitmapProperty, s);
        return child;
      }).ToList();
    }


    public Protobuf.Specifics.LayerGroup ToProtobuf() {
      var serialized = new Protobuf.Specifics.LayerGroup();
      serialized.Children.AddRange(this.Children.Select(child => child.ToProtobuf()));

      return serialized;
    }


    internal InactiveLayerGroup CloneSpecificDeep() {
      return new InactiveLayerGroup {
        Children = this.Children.Select(child => child.CloneSpecificDeep()).ToList(),
      };
    }


    /// <summary>
    /// 指定したIDを持つラスタ・レイヤを、TiledBitmapを使用して複製したラスタ・レイヤで置き換えます。
    /// </summary>
    /// <param name="nodeId">置き換えるラスタ・レイヤのIDです。</param>
    /// <param name="tiledBitmap">置き換えるラスタ・レイヤを複製する元のラスタ・レイヤです。</param>
    public void SetRasterLayerWithActive(string nodeId, TiledBitmap<PixelType> tiledBitmap) {
      var tree = this.GetLayerTree(nodeId);
      // A missing ID, or a node that is not a raster layer, throws InvalidOperationException.
      if (tree == null) throw new InvalidOperationException();
      if (tree.LayerTreeType != LayerTreeType.RasterLayer) throw new InvalidOperationException();

      // A new raster layer synced with tiledBitmap replaces the old one inside the same tree node.
      var newLayer = tree.RasterLayer.CreateSyncedWithTiledBitmap(tiledBitmap);
      tree.ReplaceRasterLayer(newLayer);
    }

    
    public string GetNextRasterLayerNodeId(string nodeId) {
      // Returns the raster layer right after nodeId in flattened order. For example, with A, B, C,
      // B gives C, while C or an unknown ID gives null.
      bool foundSelf = false;

      foreach (var child in this.RasterLayerTrees) {
        if (foundSelf) return child.NodeId;
        if (child.NodeId == nodeId) foundSelf = true;
      }

      return null;
    }


    public bool RemoveLayerTree(string nodeId) {
      for (var i = 0; i < this.Children.Count; i++) {
        var child = this.Children[i];
        if (child.NodeId == nodeId) {
          // Returning right after RemoveAt stops the loop from running over the shifted list; only
          // the first match is removed.
          this.Children.RemoveAt(i);
          return true;
        }

        switch (child.LayerTreeType) {
          case LayerTreeType.RasterLayer:
            break;

          case LayerTreeType.LayerGroup:
            if (child.LayerGroup.RemoveLayerTree(nodeId)) return true;
            break;

          default:
            throw new InvalidOperationException();
        }
      }

      return false;
    }


    public string DuplicateLayerTree(string nodeId, string copyPostfix) {
      for (var i = 0; i < this.Children.Count; i++) {
        var child = this.Children[i];
        if (child.NodeId == nodeId) {
          var copy = this.Children[i].Duplicate(copyPostfix);
          // The copy goes directly after its original in the same parent list, and the copy's ID
          // is returned; null means nodeId was not found anywhere.
          this.Children.Insert(i + 1, copy);
          return copy.NodeId;
        }

        switch (child.LayerTreeType) {
          case LayerTreeType.RasterLayer:
            break;

          case LayerTreeType.LayerGroup:
            var result = child.LayerGroup.DuplicateLayerTree(nodeId, copyPostfix);
            if (result != null) return result;
            break;

          default:
            throw new InvalidOperationException();
        }
      }

      return null;
    }


    public InactiveLayerGroup Duplicate(string copyPostfix) {
      return new InactiveLayerGroup {
        Children = new List<InactiveLayerTree>(this.Children.Select(child => child.Duplicate(copyPostfix))),
      };
    }


    /// <summary>
    /// ラスタ・レイヤの描画順序を、指定したものに変更します。
    /// </summary>
    /// <param name="order">ラスタ・レイヤの新しい順序。</param>
    public void ReorderRasterLayers(EditableImageRasterLayerPath[] order) {
      // order must name the direct children, so its length must equal the child count.
      if(order.Length != this.Children.Count) {
        throw new ArgumentException($"order.Length ({order.Length}) != Children.Count ({this.Children.Count})");
      }
      
      List<InactiveLayerTree> new_order = new List<InactiveLayerTree>();
      foreach(EditableImageRasterLayerPath path in order) {
        // First throws InvalidOperationException when a path's NodeId matches no direct child;
        // Children is replaced only after every path is resolved.
        InactiveLayerTree lt = this.Children.First(c => c.NodeId == path.NodeId);
        new_order.Add(lt);
      }

      this.Children = new_order;
    }
  }
}
