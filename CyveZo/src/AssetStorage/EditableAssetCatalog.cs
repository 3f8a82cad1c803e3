/*
 * Holds an editable, in-memory mapping between asset ids and resource names for three kinds of
 * entry: assets, transferables and transferable groups, each kept in its own layered
 * EntryCollection. A catalog can be built empty, from a serialized CyveZoAssetCatalog or from
 * JSON, or on top of another catalog. When built on top of another catalog, lookups fall through
 * to the inherited layer, while additions and removals touch only the newest layer. ApplyToParent
 * merges the newest layer down into the inherited one and then empties it. ToSerializable and
 * ToJson write the entries of every layer back out, and nothing here persists them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage.ScriptableObjects;

namespace CyveZo.AssetStorage
{
    /// <summary>
    /// asset id と resource名 のマッピング情報を扱うクラス。
    /// 編集可能なデータを保持しているだけで、保存はしない。
    /// </summary>
    public sealed class EditableAssetCatalog : IPathMapper
    {
        /// <summary>
        /// Each collection is one layer. In a catalog built from another, these hold references to
        /// the other catalog's matching collections, so ApplyToParent writes straight into that
        /// catalog.
        /// </summary>
        private readonly EntryCollection<AssetEntry> assetEntryCollection;
        private readonly EntryCollection<TransferableEntry> transferableEntryCollection;
        private readonly EntryCollection<TransferableGroupEntry> transferableGroupEntryCollection;

        /// <summary>
        /// Includes inherited layers: this layer's entries come first, then those of each parent in
        /// turn. Redirection assets appear under their own names.
        /// </summary>
        public IEnumerable<AssetEntry> AssetEntries
        {
            get { return assetEntryCollection.Values; }
        }

        public IEnumerable<TransferableEntry> TransferableEntries
        {
            get { return transferableEntryCollection.Values; }
        }

        public IEnumerable<TransferableGroupEntry> TransferableGroupEntries
        {
            get { return transferableGroupEntryCollection.Values; }
        }

        /// <summary>
        /// 直近のレイヤからの全アセットを取得する
        /// </summary>
        public IEnumerable<AssetEntry> AssetEntriesShallow
        {
            // Read from the name map, so redirection entries are included here too, even though
            // they have no id index.
            get { return assetEntryCollection.ValuesShallow; }
        }

        /// <summary>
        /// 直近のレイヤからの全アセットを取得する
        /// </summary>
        public IEnumerable<TransferableEntry> TransferableEntriesShallow
        {
            get { return transferableEntryCollection.ValuesShallow; }
        }

        /// <summary>
        /// 直近のレイヤからの全アセットを取得する
        /// </summary>
        public IEnumerable<TransferableGroupEntry> TransferableGroupEntriesShallow
        {
            get { return transferableGroupEntryCollection.ValuesShallow; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EditableAssetCatalog()
        {
            // A null parent makes each collection a root layer: a lookup that misses throws
            // instead of falling through, and ApplyToParent throws.
            assetEntryCollection = new EntryCollection<AssetEntry>(null);
            transferableEntryCollection = new EntryCollection<TransferableEntry>(null);
            transferableGroupEntryCollection = new EntryCollection<TransferableGroupEntry>(null);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EditableAssetCatalog(EditableAssetCatalog inherit)
        {
            // Each new collection keeps a reference to the given catalog's collection rather than
            // a copy, so later edits to the inherited catalog show through here.
            assetEntryCollection = new EntryCollection<AssetEntry>(inherit.assetEntryCollection);
            transferableEntryCollection = new EntryCollection<TransferableEntry>(inherit.transferableEntryCollection);
            transferableGroupEntryCollection = new EntryCollection<TransferableGroupEntry>(inherit.transferableGroupEntryCollection);
        }

        public void Clear()
        {
            // Empties only this layer; inherited entries stay visible through lookups and Values.
            assetEntryCollection.Clear();
            transferableEntryCollection.Clear();
            transferableGroupEntryCollection.Clear();
        }

        /// <summary>
        /// Both constructors set all three collections with the same parent state, so either all
        /// three merges run or the first one throws InvalidOperationException for a catalog with no
        /// parent.
        /// </summary>
        public void ApplyToParent()
        {
            assetEntryCollection.ApplyToParent();
            transferableEntryCollection.ApplyToParent();
            transferableGroupEntryCollection.ApplyToParent();
        }

        /// <summary>
        /// Builds a root catalog. Assets keep their serialized redirection flag, so redirections
        /// are indexed by name only, while transferables and groups are indexed by both id and
        /// name. Here ids are checked for duplicates only within each kind, unlike in the Add
        /// methods. A duplicate id or name throws InvalidOperationException.
        /// </summary>
        public static EditableAssetCatalog FromSerializable(CyveZoAssetCatalog catalog)
        {
            var instance = new EditableAssetCatalog();
            foreach (var assetEntry in catalog.assets)
            {
                var entry = AssetEntry.FromSerializable(assetEntry);
                instance.assetEntryCollection.AddEntry(entry, assetEntry.isRedirection);
            }
            foreach (var transferableEntry in catalog.transferables)
            {
                instance.transferableEntryCollection.AddEntry(TransferableEntry.FromSerializable(transferableEntry), false);
            }
            foreach (var transferableGroupEntry in catalog.transferableGroups)
            {
                instance.transferableGroupEntryCollection.AddEntry(TransferableGroupEntry.FromSerializable(transferableGroupEntry), false);
            }
            return instance;
        }

        public CyveZoAssetCatalog ToSerializable()
        {
            // Each list is sorted by resourceName so the output order doesn't follow dictionary
            // order. Values spans inherited layers, so a catalog built on another also writes out
            // its parent's entries.
            var assetEntries = assetEntryCollection.Values
                .OrderBy(x => x.resourceName)
                .Select(x => x.ToSerializable())
                .ToArray();

            var transferableEntries = transferableEntryCollection.Values
                .OrderBy(x => x.resourceName)
                .Select(x => x.ToSerializable())
                .ToArray();

            var transferableGroupEntries = transferableGroupEntryCollection.Values
                .OrderBy(x => x.resourceName)
                .Select(x => x.ToSerializable())
                .ToArray();

            return new CyveZoAssetCatalog(assetEntries, transferableEntries, transferableGroupEntries);
        }

        /// <summary>
        /// Parses with Unity's JsonUtility and then goes through FromSerializable, so the same
        /// duplicate checks apply.
        /// </summary>
        public static EditableAssetCatalog FromJson(string jsonString)
        {
            return FromSerializable(UnityEngine.JsonUtility.FromJson<CyveZoAssetCatalog>(jsonString));
        }

        public string ToJson(bool prettyPrint = false)
        {
            return UnityEngine.JsonUtility.ToJson(ToSerializable(), prettyPrint);
        }

        /// <summary>
        /// Encoding.UTF8.GetBytes writes no byte-order mark in front of the JSON text.
        /// </summary>
        public byte[] ToJsonUTF8Bytes(bool prettyPrint = false)
        {
            string str = ToJson(prettyPrint);
            return System.Text.Encoding.UTF8.GetBytes(str);
        }

        /// <summary>
        /// The id check covers this layer of all three kinds, so a real asset can't take an id
        /// already used by a transferable or a group. A redirection skips the check because it
        /// shares its target's id. AddEntry then checks the name in this layer. Inherited layers
        /// aren't checked, so a new entry may shadow a parent's id or name.
        /// </summary>
        public void AddAsset(AssetEntry asset)
        {
            if (!asset.isRedirection && ContainsIdShallow(asset.id))
            {
                throw new InvalidOperationException("id conflict: " + asset.id);
            }
            assetEntryCollection.AddEntry(asset, asset.isRedirection);
        }

        /// <summary>
        /// Applies the same cross-kind id check as AddAsset, with no redirection case.
        /// </summary>
        public void AddTransferable(TransferableEntry transferable)
        {
            if (ContainsIdShallow(transferable.id))
            {
                throw new InvalidOperationException("id conflict: " + transferable.id);
            }
            transferableEntryCollection.AddEntry(transferable, false);
        }

        public void AddTransferableGroup(TransferableGroupEntry transferableGroup)
        {
            if (ContainsIdShallow(transferableGroup.id))
            {
                throw new InvalidOperationException("id conflict: " + transferableGroup.id);
            }
            transferableGroupEntryCollection.AddEntry(transferableGroup, false);
        }

        /// <summary>
        /// Searches this layer, then each parent in turn. A redirection is never found by id, since
        /// only the entry it points at is indexed by id, so an id shared with a redirection returns
        /// the original. Throws if no layer holds the id.
        /// </summary>
        public AssetEntry GetAssetById(string id)
        {
            return assetEntryCollection.GetEntryById(id);
        }

        public TransferableEntry GetTransferableById(string id)
        {
            return transferableEntryCollection.GetEntryById(id);
        }

        public TransferableGroupEntry GetTransferableGroupById(string id)
        {
            return transferableGroupEntryCollection.GetEntryById(id);
        }

        /// <summary>
        /// Returns the entry registered under the name. For a redirection that is the redirection
        /// itself, which carries the original's id and address.
        /// </summary>
        public AssetEntry GetAssetByName(string name)
        {
            return assetEntryCollection.GetEntryByName(name);
        }

        public TransferableEntry GetTransferableByName(string name)
        {
            return transferableEntryCollection.GetEntryByName(name);
        }

        public TransferableGroupEntry GetTransferableGroupByName(string name)
        {
            return transferableGroupEntryCollection.GetEntryByName(name);
        }

        /// <summary>
        /// Throws when the id exists in any inherited layer, or when it isn't in this layer.
        /// Afterwards, every name in this layer whose entry id has left this layer's id map is
        /// dropped, including redirections to the removed asset.
        /// </summary>
        public void RemoveAssetById(string id)
        {
            assetEntryCollection.RemoveById(id);
        }

        public void RemoveTransferableById(string id)
        {
            transferableEntryCollection.RemoveById(id);
        }

        public void RemoveTransferableGroupById(string id)
        {
            transferableGroupEntryCollection.RemoveById(id);
        }

        /// <summary>
        /// The Contains methods include inherited layers, while ContainsIdShallow looks only at
        /// this layer. An id used only by a redirection isn't indexed, so ContainsAssetId returns
        /// false for it.
        /// </summary>
        public bool ContainsAssetId(string id)
        {
            return assetEntryCollection.ContainsId(id);
        }

        public bool ContainsTransferableId(string id)
        {
            return transferableEntryCollection.ContainsId(id);
        }

        public bool ContainsTransferableGroupId(string id)
        {
            return transferableGroupEntryCollection.ContainsId(id);
        }

        public bool ContainsAssetName(string name)
        {
            return assetEntryCollection.ContainsName(name);
        }

        public bool ContainsTransferableName(string name)
        {
            return transferableEntryCollection.ContainsName(name);
        }

        public bool ContainsTransferableGroupName(string name)
        {
            return transferableGroupEntryCollection.ContainsName(name);
        }

        /// <summary>
        /// True if any kind, in any layer, uses the name.
        /// </summary>
        public bool ContainsName(string name)
        {
            return ContainsAssetName(name) || ContainsTransferableName(name) || ContainsTransferableGroupName(name);
        }

        public bool ContainsId(string id)
        {
            return ContainsAssetId(id) || ContainsTransferableId(id) || ContainsTransferableGroupId(id);
        }

        public bool ContainsIdShallow(string id)
        {
            return assetEntryCollection.ContainsIdShallow(id)
                || transferableEntryCollection.ContainsIdShallow(id)
                || transferableGroupEntryCollection.ContainsIdShallow(id);
        }

        /// <summary>
        /// Falls through the layers as GetAssetById does, and throws on a missing id rather than
        /// returning null.
        /// </summary>
        public BundleContentAddress GetAssetAddressById(string id)
        {
            return assetEntryCollection.GetEntryById(id).address;
        }

        public BundleContentAddress GetTransferableAddressById(string id)
        {
            return transferableEntryCollection.GetEntryById(id).address;
        }

        public BundleContentAddress GetTransferableGroupAddressById(string id)
        {
            return transferableGroupEntryCollection.GetEntryById(id).address;
        }

        /// <summary>
        /// Clears only this layer, and only for this one kind.
        /// </summary>
        public void ClearAssets()
        {
            assetEntryCollection.Clear();
        }
        
        public void ClearTransferables()
        {
            transferableEntryCollection.Clear();
        }
        
        public void ClearTransferableGroups()
        {
            transferableGroupEntryCollection.Clear();
        }

        /// <summary>
        /// Candidates are collected from every layer into arrays before removal starts, so no map
        /// is modified while it is being enumerated.
        /// </summary>
        public void ClearBundle(string bundleName)
        {
            var removeAssetEntries = assetEntryCollection.Values.Where(entry => entry.address.bundle == bundleName).ToArray();
            var removeTransferableEntries = transferableEntryCollection.Values.Where(entry => entry.address.bundle == bundleName).ToArray();
            var removeTransferableGroupEntries = transferableGroupEntryCollection.Values.Where(entry => entry.address.bundle == bundleName).ToArray();
            foreach (var removeEntry in removeAssetEntries)
            {
                // Guards against redirections. Take an original "a" and a redirection "b", both
                // with id X and both in the bundle. Removing X also prunes "b" through
                // RemoveOrphaned, so whichever of the two comes second finds X gone and is
                // skipped.
                if (ContainsAssetId(removeEntry.id))
                {
                    RemoveAssetById(removeEntry.id);
                }
            }
            foreach (var removeEntry in removeTransferableEntries)
            {
                // Transferables and groups have no redirections, so each candidate id is still
                // indexed when its turn comes. A candidate from an inherited layer makes
                // RemoveById throw.
                RemoveTransferableById(removeEntry.id);
            }
            foreach (var removeEntry in removeTransferableGroupEntries)
            {
                RemoveTransferableGroupById(removeEntry.id);
            }
        }

        /// <summary>
        /// The constructor rejects a null, empty or whitespace name or id and a null address, so
        /// every stored entry has a key for both maps.
        /// </summary>
        public abstract class EntryBase
        {
            public readonly string resourceName;
            public readonly string id;
            public readonly BundleContentAddress address;
            
            protected EntryBase(string resourceName, string id, BundleContentAddress address)
            {
                if (string.IsNullOrWhiteSpace(resourceName))
                {
                    throw new ArgumentException("resourceName");
                }
                if (string.IsNullOrWhiteSpace(id))
                {
                    throw new ArgumentException("id");
                }
                if (address == null)
                {
                    throw new ArgumentNullException("address");
                }
                this.resourceName = resourceName;
                this.id = id;
                this.address = address;
            }
        }

        public sealed class AssetEntry: EntryBase
        {
            /// <summary>
            /// When true, the entry is stored by name only and shares its id and address with
            /// another asset.
            /// </summary>
            public readonly bool isRedirection;

            /// <summary>
            /// Private so that the redirection flag can be set only through the factory methods
            /// below.
            /// </summary>
            private AssetEntry(string resourceName, string id, BundleContentAddress address, bool isRedirection): base(resourceName, id, address)
            {
                this.isRedirection = isRedirection;
            }

            public AssetEntry(string resourceName, string id, BundleContentAddress address):base(resourceName, id, address)
            {
                isRedirection = false;
            }
            
            /// <summary>
            /// The new entry gets its own name but the original's id and address, so resolving
            /// either name leads to the same bundle content.
            /// </summary>
            public static AssetEntry CreateRedirection(string fromResourceName, AssetEntry originalAssetEntry)
            {
                return new AssetEntry(fromResourceName, originalAssetEntry.id, originalAssetEntry.address, true);
            }

            // シリアライズからの復元
            public static AssetEntry FromSerializable(CyveZoAssetCatalog.AssetEntry assetEntry)
            {
                return new AssetEntry(assetEntry.resourceName, assetEntry.id, BundleContentAddress.FromSerializable(assetEntry.address), assetEntry.isRedirection);
            }

            // シリアライズ可能な形式に変換
            public CyveZoAssetCatalog.AssetEntry ToSerializable()
            {
                return new CyveZoAssetCatalog.AssetEntry(resourceName, id, address.ToSerializable(), isRedirection);
            }
            
            /// <summary>
            /// Public route to the private constructor, for callers that already know the flag.
            /// </summary>
            public static AssetEntry CreateWithRedirectionFlag(string resourceName, string id, BundleContentAddress address, bool isRedirection)
            {
                return new AssetEntry(resourceName, id, address, isRedirection);
            }
        }
        
        public sealed class TransferableEntry : EntryBase
        {
            public readonly string transferableType;

            public TransferableEntry(string resourceName, string id, string transferableType, BundleContentAddress address) 
                : base(resourceName, id, address)
            {
                // Runs after the base constructor, so a blank name or id is reported before a
                // blank type.
                if (string.IsNullOrWhiteSpace(transferableType))
                {
                    throw new ArgumentException("transferableType");
                }

                this.transferableType = transferableType;
            }

            public static TransferableEntry FromSerializable(CyveZoAssetCatalog.TransferableEntry transferableEntry)
            {
                return new TransferableEntry(
                    transferableEntry.resourceName,
                    transferableEntry.id,
                    transferableEntry.transferableType,
                    BundleContentAddress.FromSerializable(transferableEntry.address)
                );
            }
        
            public CyveZoAssetCatalog.TransferableEntry ToSerializable()
            {
                return new CyveZoAssetCatalog.TransferableEntry(
                    resourceName,
                    id,
                    transferableType,
                    address.ToSerializable()
                );
            }
        }
        public sealed class TransferableGroupEntry : EntryBase
        {
            public readonly string transferableGroupType;
            /// <summary>
            /// Not validated, so it may be null. Unlike the other fields, it can be changed after
            /// construction.
            /// </summary>
            public BundleContentAddress thumbnailAddress;

            public TransferableGroupEntry(string resourceName, string id, string transferableGroupType, BundleContentAddress address, BundleContentAddress thumbnailAddress)
                : base(resourceName, id, address)
            {
                if (string.IsNullOrWhiteSpace(transferableGroupType))
                {
                    throw new ArgumentException("transferableGroupType");
                }

                this.transferableGroupType = transferableGroupType;
                this.thumbnailAddress = thumbnailAddress;
            }

            /// <summary>
            /// The thumbnail goes through the nullable conversion, so a group can be read without
            /// one.
            /// </summary>
            public static TransferableGroupEntry FromSerializable(CyveZoAssetCatalog.TransferableGroupEntry transferableGroupEntry)
            {
                return new TransferableGroupEntry(
                    transferableGroupEntry.resourceName,
                    transferableGroupEntry.id,
                    transferableGroupEntry.transferableGroupType,
                    BundleContentAddress.FromSerializable(transferableGroupEntry.address),
                    BundleContentAddress.FromSerializableNullable(transferableGroupEntry.thumbnailAddress)
                );
            }
        
            public CyveZoAssetCatalog.TransferableGroupEntry ToSerializable()
            {
                return new CyveZoAssetCatalog.TransferableGroupEntry(
                    resourceName,
                    id,
                    transferableGroupType,
                    address.ToSerializable(),
                    thumbnailAddress.ToSerializableNullable()
                );
            }
        }

        /// <summary>
        /// One layer of entries of a single kind, keyed by both id and resourceName, with an
        /// optional parent layer. Reads (Contains, Get, Values) fall through to the parent. Writes
        /// (AddEntry, RemoveById, Clear) touch only this layer, and ApplyToParent copies this layer
        /// down into the parent.
        /// </summary>
        private sealed class EntryCollection<T> where T: EntryBase
        {
            private readonly EntryCollection<T> inherit;
            /// <summary>
            /// Holds only the entries added without the withoutIdToEntryIndex flag, so it can hold
            /// fewer entries than nameToEntryMap.
            /// </summary>
            private readonly Dictionary<string, T> idToEntryMap;
            /// <summary>
            /// Holds every entry of this layer, redirections included. Values and ValuesShallow
            /// read from this map.
            /// </summary>
            private readonly Dictionary<string, T> nameToEntryMap;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public EntryCollection(EntryCollection<T> inherit)
            {
                this.inherit = inherit;
                this.idToEntryMap = new Dictionary<string, T>();
                this.nameToEntryMap = new Dictionary<string, T>();
            }

            /// <summary>
            /// エントリの登録
            /// </summary>
            public void AddEntry(T entry, bool withoutIdToEntryIndex)
            {
                // Both conflicts are checked, in this layer only, before either map is written, so
                // a rejected entry leaves the layer unchanged. With withoutIdToEntryIndex set, the
                // id is neither checked nor indexed, which lets several names share one id.
                if (!withoutIdToEntryIndex && ContainsIdShallow(entry.id))
                {
                    throw new InvalidOperationException("id conflict: " + entry.id);
                }
                if (ContainsNameShallow(entry.resourceName))
                {
                    throw new InvalidOperationException("name conflict: " + entry.resourceName);
                }
                if (!withoutIdToEntryIndex)
                {
                    idToEntryMap[entry.id] = entry;
                }
                nameToEntryMap[entry.resourceName] = entry;
            }

            /// <summary>
            /// idの存在確認
            /// </summary>
            public bool ContainsId(string id)
            {
                // Recurses down the chain of parents and stops at a layer whose inherit is null.
                return idToEntryMap.ContainsKey(id) || (inherit != null && inherit.ContainsId(id));
            }

            /// <summary>
            /// 名前の存在確認
            /// </summary>
            public bool ContainsName(string name)
            {
                return nameToEntryMap.ContainsKey(name) || (inherit != null && inherit.ContainsName(name));
            }

            public bool ContainsIdShallow(string id)
            {
                return idToEntryMap.ContainsKey(id);
            }

            public bool ContainsNameShallow(string name)
            {
                return nameToEntryMap.ContainsKey(name);
            }

            /// <summary>
            /// idでエントリーの取得
            /// </summary>
            public T GetEntryById(string id)
            {
                // Blank ids are rejected before any lookup. A miss at the root throws a plain
                // Exception rather than returning null.
                if (string.IsNullOrWhiteSpace(id))
                {
                    throw new ArgumentException("id");
                }
                T entry;
                if (!idToEntryMap.TryGetValue(id, out entry))
                {
                    if (inherit == null)
                    {
                        throw new Exception("entry id not found: " + id);
                    }
                    return inherit.GetEntryById(id);
                }
                return entry;
            }

            /// <summary>
            /// 名前でエントリーの取得
            /// </summary>
            public T GetEntryByName(string name)
            {
                // Resolves the same way as GetEntryById, but through the name maps, so
                // redirections are found here.
                if (string.IsNullOrWhiteSpace(name))
                {
                    throw new ArgumentException("name");
                }
                T entry;
                if (!nameToEntryMap.TryGetValue(name, out entry))
                {
                    if (inherit == null)
                    {
                        throw new Exception("entry name not found: " + name);
                    }
                    return inherit.GetEntryByName(name);
                }
                return entry;
            }

            /// <summary>
            /// idでの削除
            /// </summary>
            public void RemoveById(string id)
            {
                if (string.IsNullOrWhiteSpace(id))
                {
                    throw new ArgumentException("id");
                }
                // A parent's entries can't be removed through a child. This check runs before the
                // local lookup, so an id present in both layers also throws.
                if (inherit != null && inherit.ContainsId(id))
                {
                    throw new Exception("entry name found by in inherited: " + id);
                }

                T entry;
                if (!idToEntryMap.TryGetValue(id, out entry))
                {
                    throw new Exception("asset id not found: " + id);
                }
                // TryGetValue has just proved the key is present, so these two removals act as
                // consistency checks. The name removal fails only if the entry's name is no longer
                // mapped.
                if (!idToEntryMap.Remove(id))
                {
                    throw new InvalidOperationException("failed to remove (id: " + id + ", name: " + entry.resourceName + ")");
                }
                if (!nameToEntryMap.Remove(entry.resourceName))
                {
                    throw new InvalidOperationException("failed to remove (id: " + id + ", name: " + entry.resourceName + ")");
                }
                // Runs after both removals so that redirection names sharing the removed id are
                // pruned as well.
                RemoveOrphaned();
            }

            /// <summary>
            /// 直近レイヤの更新内容を一つ下のレイヤに反映する
            /// </summary>
            public void ApplyToParent()
            {
                // Only a layer created with a parent can merge.
                if (inherit == null)
                {
                    throw new InvalidOperationException("No inheritance");
                }
                foreach (var kv in idToEntryMap)
                {
                    // Indexer assignment overwrites a parent entry with the same key instead of
                    // throwing, so a child entry replaces a parent's entry with the same id or
                    // name.
                    inherit.idToEntryMap[kv.Key] = kv.Value;
                }
                foreach (var kv in nameToEntryMap)
                {
                    inherit.nameToEntryMap[kv.Key] = kv.Value;
                }
                // Empties this layer afterwards so its entries now arrive only through the parent
                // and aren't yielded twice by Values.
                Clear();
            }

            /// <summary>
            /// 全値を取得するEnumerableを取得
            /// </summary>
            public IEnumerable<T> Values
            {
                get
                {
                    // Evaluation is deferred until enumeration, so the result reflects the maps at
                    // that moment. Adding or removing entries while it is being enumerated makes
                    // the Dictionary throw.
                    return nameToEntryMap.Values.Concat(inherit != null ? inherit.Values : Enumerable.Empty<T>());
                }
            }

            /// <summary>
            /// 直近のレイヤからの全値を取得するEnumerableを取得
            /// </summary>
            public IEnumerable<T> ValuesShallow
            {
                get
                {
                    return nameToEntryMap.Values;
                }
            }

            /// <summary>
            /// clear
            /// </summary>
            public void Clear()
            {
                idToEntryMap.Clear();
                nameToEntryMap.Clear();
            }

            /// <summary>
            /// Names are gathered first and removed afterwards, because removing from a Dictionary
            /// during its own enumeration throws. An entry counts as orphaned when its id is
            /// missing from this layer's id map; the parent's map isn't consulted.
            /// </summary>
            private void RemoveOrphaned()
            {
                var removeNames = new List<string>();
                foreach (var kv in nameToEntryMap)
                {
                    if (!idToEntryMap.ContainsKey(kv.Value.id))
                    {
                        removeNames.Add(kv.Key);
                    }
                }
                foreach (var removeName in removeNames)
                {
                    nameToEntryMap.Remove(removeName);
                }
            }
        }
    }
}
