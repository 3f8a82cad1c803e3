/*
 * Keeps two caches, default items keyed by their AssetId and specific items keyed by their
 * SpecificId. Each add, and each lookup through a recording method, marks the key in a
 * caller-supplied AccessedCacheList. The WithoutRecording getters and the two Remove methods never
 * touch that list. The caller owns the access list and passes it on every recording call, so one
 * cache can report to different lists.
 */
using System.Collections.Generic;

namespace CyveZo.Editing
{
    public sealed class NodeCache<DefaultKey, SpecificKey, DefaultItem, SpecificItem> where DefaultItem : IDefaultCacheItem<DefaultKey> where SpecificItem : ISpecificCacheItem<SpecificKey>
    {
        private Dictionary<DefaultKey, DefaultItem> defaultItems;
        private Dictionary<SpecificKey, SpecificItem> specificItems;

        /// <summary>
        /// These are the live dictionaries behind read-only interfaces, so callers see later adds
        /// and removes.
        /// </summary>
        public IReadOnlyDictionary<DefaultKey, DefaultItem> DefaultItems => this.defaultItems;
        public IReadOnlyDictionary<SpecificKey, SpecificItem> SpecificItems => this.specificItems;

        public NodeCache()
        {
            this.defaultItems = new Dictionary<DefaultKey, DefaultItem>();
            this.specificItems = new Dictionary<SpecificKey, SpecificItem>();
        }

        public void AddDefaultItem(AccessedCacheList<DefaultKey, SpecificKey> accessedCacheList, DefaultItem defaultItem)
        {
            // Dictionary.Add throws on a duplicate AssetId before the key is marked, so a failed
            // add leaves the access list unchanged.
            this.defaultItems.Add(defaultItem.AssetId, defaultItem);
            accessedCacheList.MarkDefaultKeyAccessed(defaultItem.AssetId);
        }
        public void AddSpecificItem(AccessedCacheList<DefaultKey, SpecificKey> accessedCacheList, SpecificItem specificItem)
        {
            this.specificItems.Add(specificItem.SpecificId, specificItem);
            accessedCacheList.MarkSpecificKeyAccessed(specificItem.SpecificId);
        }

        public DefaultItem GetDefaultItem(AccessedCacheList<DefaultKey, SpecificKey> accessedCacheList, DefaultKey assetId)
        {
            // The key is marked before the indexer runs, so a missing key is still recorded as
            // accessed even though the indexer then throws KeyNotFoundException.
            accessedCacheList.MarkDefaultKeyAccessed(assetId);
            return this.defaultItems[assetId];
        }

        public SpecificItem GetSpecificItem(AccessedCacheList<DefaultKey, SpecificKey> accessedCacheList, SpecificKey specificId)
        {
            accessedCacheList.MarkSpecificKeyAccessed(specificId);
            return this.specificItems[specificId];
        }

        /// <summary>
        /// Reads the item without marking it, and throws the same way as GetDefaultItem on a
        /// missing key.
        /// </summary>
        public DefaultItem GetDefaultItemWithoutRecording(DefaultKey assetId)
        {
            return this.defaultItems[assetId];
        }

        public SpecificItem GetSpecificItemWithoutRecording(SpecificKey specificId)
        {
            return this.specificItems[specificId];
        }

        public bool TryGetDefaultItem(AccessedCacheList<DefaultKey, SpecificKey> accessedCacheList, DefaultKey assetId, out DefaultItem defaultItem)
        {
            // Unlike GetDefaultItem, only a hit is marked, so a miss leaves the access list
            // unchanged.
            var ret = this.defaultItems.TryGetValue(assetId, out defaultItem);
            if (ret)
            {
                accessedCacheList.MarkDefaultKeyAccessed(assetId);
            }
            return ret;
        }

        public bool TryGetSpecificItem(AccessedCacheList<DefaultKey, SpecificKey> accessedCacheList, SpecificKey specificId, out SpecificItem specificItem)
        {
            var ret = this.specificItems.TryGetValue(specificId, out specificItem);
            if (ret)
            {
                accessedCacheList.MarkSpecificKeyAccessed(specificId);
            }
            return ret;
        }

        /// <summary>
        /// Removing a key that is not there does nothing, and the access list is not updated in
        /// either case.
        /// </summary>
        public void RemoveDefaultItem(DefaultKey assetId)
        {
            this.defaultItems.Remove(assetId);
        }

        public void RemoveSpecificItem(SpecificKey specificId)
        {
            this.specificItems.Remove(specificId);
        }
    }
}
