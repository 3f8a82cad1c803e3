using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.ModelGraph;
using CyveZo.Restorable;

namespace CyveZo.Editing
{
    /// <summary>
    /// Mesh builder which manages GraphIDs corresponding to the specific/default key.
    /// </summary>
    public sealed class GraphMeshBuilder
    {
        public void EnsureDefaultMesh(
            Graph graph,
            RestorationInfo restorationInfo,
            AccessedCacheListCollection accessedCacheLists,
            string assetId)
        {
            // Returns early when a default item already exists for this asset id, so each cached
            // asset id adds only one concrete mesh to the graph; the accessed list passed here is
            // the same one whose default keys CleanupCache later checks.
            if (cache.TryGetDefaultItem(accessedCacheLists.AccessedMeshCacheList, assetId, out var _)) return;

            // A new GUID in "N" format (32 hex digits, no hyphens) gives every newly built
            // concrete mesh its own id.
            var graphId = new ConcreteMeshId(Guid.NewGuid().ToString("N"));
            var concreteMesh = new ConcreteMesh(graphId, assetId);

            var meshAsset = restorationInfo.AssetStorage.GetAsset<MeshAsset, CyveZo.Protobuf.Mesh>(assetId);
            // The mesh is added to the graph wrapped with the restoration info before the cache
            // entry exists, so the graph holds it even if caching below throws.
            graph.ConcreteMeshCollection.Add(new RestorableWrapper<ConcreteMesh>(restorationInfo, concreteMesh));

            // The cache item records the graph id next to the asset, which is how
            // CleanupDefaultItem later finds the graph entry to remove.
            var cacheItem = new DefaultCacheItem(assetId, meshAsset, graphId);
            this.cache.AddDefaultItem(accessedCacheLists.AccessedMeshCacheList, cacheItem);
        }
        private sealed class DefaultCacheItem
            : DefaultCacheItemWithAsset<string, MeshAsset, ConcreteMeshId>
        {
            public DefaultCacheItem(
                string assetId,
                MeshAsset asset,
                ConcreteMeshId graphId)
                : base(assetId, asset, graphId)
            {
            }
        }

        /// <summary>
        /// Default items are keyed by the asset id string and specific items by
        /// AssociatedId&lt;string&gt;; both kinds map to a ConcreteMeshId in the graph.
        /// </summary>
        private NodeCache<string, AssociatedId<string>, DefaultCacheItem, SpecificCacheItem> cache
            = new NodeCache<string, AssociatedId<string>, DefaultCacheItem, SpecificCacheItem>();

        public ConcreteMeshId EnsureAndGetDefaultGraphId(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            string assetId)
        {
            // Ensuring first guarantees the following GetDefaultItem finds the key.
            EnsureDefaultMesh(graph, restorationInfo, accessedCacheLists, assetId);
            return cache.GetDefaultItem(accessedCacheLists.AccessedMeshCacheList, assetId).GraphId;
        }

        public void CleanupCache(
            Graph graph,
            AccessedCacheListCollection accessedCacheList)
        {
            // Keys are collected first and removed only after the loop, since removing while
            // iterating the cache's key collection would change it mid-enumeration.
            var keysToRemove = new List<string>();
            foreach (var key in cache.DefaultItems.Keys)
            {
                if (!accessedCacheList.AccessedMeshCacheList.AccessedDefaultKeys.Contains(key))
                {
                    CleanupDefaultItem(graph, key);
                    keysToRemove.Add(key);
                }
            }
            foreach (var key in keysToRemove)
            {
                cache.RemoveDefaultItem(key);
            }

            {
                // Specific items follow the same rule: any key absent from the accessed specific
                // keys loses both its graph mesh and its cache entry.
                var keysToRemove2 = new List<AssociatedId<string>>();
                foreach (var key in cache.SpecificItems.Keys)
                {
                    if (!accessedCacheList.AccessedMeshCacheList.AccessedSpecificKeys.Contains(key))
                    {
                        CleanupSpecificItem(graph, key);
                        keysToRemove2.Add(key);
                    }
                }
                foreach (var key in keysToRemove2)
                {
                    cache.RemoveSpecificItem(key);
                }
            }
        }

        private void CleanupDefaultItem(
            Graph graph,
            string defaultKey)
        {
            // This only finds the graph id to remove; the caller removes the cache entry
            // afterward.
            var cacheItem = cache.GetDefaultItemWithoutRecording(defaultKey);
            graph.ConcreteMeshCollection.Remove(cacheItem.GraphId);
        }

        private void CleanupSpecificItem(
            Graph graph,
            AssociatedId<string> specificKey)
        {
            // As with default items, this removes the mesh from the graph and leaves the cache
            // entry for the caller.
            var cacheItem = cache.GetSpecificItemWithoutRecording(specificKey);
            graph.ConcreteMeshCollection.Remove(cacheItem.GraphId);
        }

        private sealed class SpecificCacheItem
            : SpecificCacheItemWithAsset<AssociatedId<string>, MeshAsset, ConcreteMeshId>
        {
            public SpecificCacheItem(
                AssociatedId<string> specificId,
                MeshAsset asset,
                ConcreteMeshId graphId)
                : base(specificId, asset, graphId)
            {
            }
        }
    }
}
