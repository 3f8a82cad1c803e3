/*
 * Keeps a cache that links skeleton asset ids to unresolved skeleton nodes placed in a graph.
 * EnsureDefaultSkeleton loads the asset from the restoration storage, wraps a new skeleton under a
 * fresh id, adds it to the graph and stores a cache item. EnsureAndGetDefaultGraphId runs that
 * step and returns the node id from the cache. CleanupCache later drops, from both the graph and
 * the cache, every entry whose key is absent from the accessed lists, so callers should pass the
 * same lists to the ensure calls and the cleanup that follows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types;
using CyveZo.Common.SpecificTypes;
using CyveZo.ModelGraph;
using CyveZo.Restorable;
namespace CyveZo.Editing
{
    public sealed class GraphSkeletonBuilder
    {
        private NodeCache<string, AssociatedId<string>, DefaultSkeletonCacheItem,
                SpecificSkeletonCacheItem> skeletonCache
            = new NodeCache<string, AssociatedId<string>, DefaultSkeletonCacheItem,
                SpecificSkeletonCacheItem>();

        public void EnsureDefaultSkeleton(
            Graph graph,
            RestorationInfo restorationInfo,
            AccessedSkeletonCacheList accessedCacheList,
            string assetId)
        {
            DefaultSkeletonCacheItem cacheItem;
            // A cache hit returns at once, so a repeated call for the same asset id adds no second
            // node to the graph.
            if (skeletonCache.TryGetDefaultItem(accessedCacheList, assetId, out cacheItem))
            {
                return;
            }

            var foundSkeletonAsset = restorationInfo.AssetStorage
                .GetAsset<SkeletonAsset, Protobuf.SkeletonAsset>(assetId);
            // The node id is a new GUID in "N" format (32 hex digits, no hyphens), so each cache
            // miss gets a distinct id, even for an asset that was cached before and then cleaned
            // up.
            var newSkelId = new ConcreteUnresolvedSkeletonId(Guid.NewGuid().ToString("N"));
            var newSkel = new ConcreteSkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId,
                ConcreteUnresolvedSkeletonId>(newSkelId, foundSkeletonAsset.Skeleton);
            // The node goes into the graph before the cache item is stored, so the item's GraphId
            // always names a node this builder added.
            graph.ConcreteUnresolvedSkeletonCollection
                .Add(new RestorableWrapper<ConcreteSkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId,
                    ConcreteUnresolvedSkeletonId>>(
                    restorationInfo, newSkel));

            cacheItem = new DefaultSkeletonCacheItem(assetId, foundSkeletonAsset, newSkelId);
            skeletonCache.AddDefaultItem(accessedCacheList, cacheItem);
        }

        public ConcreteUnresolvedSkeletonId EnsureAndGetDefaultGraphId(Graph graph, RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders, SpecificCollection specificCollection,
            AccessedCacheListCollection accessedCacheLists,
            string assetId)
        {
            // Ensuring first means GetDefaultItem below always finds an entry for assetId;
            // graphBuilders and specificCollection are not used in this method.
            EnsureDefaultSkeleton(graph, restorationInfo, accessedCacheLists.AccessedSkeletonCacheList, assetId);
            var item = skeletonCache
                .GetDefaultItem(accessedCacheLists.AccessedSkeletonCacheList, assetId);
            return item.GraphId;
        }

        public void CleanupCache(Graph graph, AccessedCacheListCollection accessedCacheList)
        {
            // Keys are gathered first and removed after the loop, because removing from
            // DefaultItems while enumerating its Keys would break the enumeration.
            var toRemoveDefaults = new List<string>();
            foreach (var key in skeletonCache.DefaultItems.Keys)
            {
                if (accessedCacheList.AccessedSkeletonCacheList.AccessedDefaultKeys.Contains(key)) continue;
                // The graph node is removed while the cache item still exists, since
                // CleanupDefaultItem finds the node's GraphId through the cache.
                CleanupDefaultItem(graph, key);
                toRemoveDefaults.Add(key);
            }

            foreach (var key in toRemoveDefaults)
            {
                skeletonCache.RemoveDefaultItem(key);
            }

            // Specific items go through the same two passes, keyed by AssociatedId and checked
            // against AccessedSpecificKeys.
            var toRemoveSpecifics = new List<AssociatedId<string>>();
            foreach (var key in skeletonCache.SpecificItems.Keys)
            {
                if (accessedCacheList.AccessedSkeletonCacheList.AccessedSpecificKeys.Contains(key)) continue;
                CleanupSpecificItem(graph, key);
                toRemoveSpecifics.Add(key);
            }
            foreach (var key in toRemoveSpecifics)
            {
                skeletonCache.RemoveSpecificItem(key);
            }
        }

        private void CleanupDefaultItem(Graph graph, string defaultKey)
        {
            // The lookup that does not record keeps cleanup itself from counting as an access to
            // the key.
            var cacheItem = skeletonCache.GetDefaultItemWithoutRecording(defaultKey);
            graph.ConcreteUnresolvedSkeletonCollection.Remove(cacheItem.GraphId);
        }

        private void CleanupSpecificItem(Graph graph, AssociatedId<string> specificKey)
        {
            var cacheItem = skeletonCache.GetSpecificItemWithoutRecording(specificKey);
            graph.ConcreteUnresolvedSkeletonCollection.Remove(cacheItem.GraphId);
        }

        /// <summary>
        /// Cache entry that ties an asset id to its loaded asset and to the id of the graph node
        /// built from it.
        /// </summary>
        private sealed class DefaultSkeletonCacheItem : DefaultCacheItemWithAsset<string, SkeletonAsset,
            ConcreteUnresolvedSkeletonId>
        {
            public DefaultSkeletonCacheItem(string assetId, SkeletonAsset asset, ConcreteUnresolvedSkeletonId graphId)
                : base(assetId, asset, graphId)
            {
            }
        }

        /// <summary>
        /// Same pairing as the default item, keyed by AssociatedId rather than by the plain asset
        /// id.
        /// </summary>
        private sealed class SpecificSkeletonCacheItem : SpecificCacheItemWithAsset<AssociatedId<string>,
            SkeletonAsset, ConcreteUnresolvedSkeletonId>
        {
            public SpecificSkeletonCacheItem(AssociatedId<string> specificId, SkeletonAsset asset,
                ConcreteUnresolvedSkeletonId graphId) : base(specificId, asset, graphId)
            {
            }
        }
    }
}
