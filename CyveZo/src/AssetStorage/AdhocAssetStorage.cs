/*
 * Serves a caller-supplied set of Transferable and TransferableGroup objects from memory, layered
 * over an optional inherited IAssetStorage. The constructor registers each in-memory item in an
 * editable catalog under a bundle id unique to this instance; when there is an inherited storage,
 * that catalog starts as a copy of the inherited one. Every lookup first runs VerifyId.
 * Transferables and groups are served from memory only when the requested type is exactly
 * Transferable or TransferableGroup and the id was supplied here. Every other request is forwarded
 * to the inherited storage, or fails with "Asset not found" when there is none.
 */
using System;
using System.Collections.Generic;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes;
using Google.Protobuf;

namespace CyveZo.AssetStorage
{
    /// <summary>
    /// <para>このAssetがコレクションする特定のAssetが取り出された時、その要求先をインメモリのオブジェクトにするか、内包するInheritなAssetStorageにするかのインタフェース</para>
    /// <para>もともと不変なAsset群から、動かさないAssetと追加のAssetを動的にインスタンス化することで、まったく新しいAssetStorageコンテキストを作成することができる。</para>
    /// </summary>
    public sealed class AdhocAssetStorage : IAssetStorage
    {
        /// <summary>
        /// Holds the inherited entries, when there is an inherited storage, plus one entry for each
        /// in-memory transferable and group.
        /// </summary>
        public EditableAssetCatalog AssetCatalog { get; }
        
        /// <summary>
        /// May be null; then only the in-memory transferables and groups can be returned.
        /// </summary>
        readonly IAssetStorage _inherit;
        /// <summary>
        /// "adhoc-bundle-" followed by 32 hex digits (Guid "N" format), so this instance's catalog
        /// addresses differ from those of any other instance.
        /// </summary>
        readonly string _adhocBundleId;
        /// <summary>
        /// Keyed by Header.Id; if two supplied items share an id, the later one replaces the
        /// earlier in this map.
        /// </summary>
        readonly Dictionary<string, Transferable> _transferables;
        readonly Dictionary<string, TransferableGroup> _transferableGroups;

        public AdhocAssetStorage(IEnumerable<Transferable> transferables, IEnumerable<TransferableGroup> transferableGroups, IAssetStorage inherit = null)
        {
            _inherit = inherit;
            _adhocBundleId = "adhoc-bundle-" + System.Guid.NewGuid().ToString("N");
            _transferables = new Dictionary<string, Transferable>();
            _transferableGroups = new Dictionary<string, TransferableGroup>();
            
            // Copying the inherited catalog lets ContainsId and other catalog queries see
            // inherited assets and ad hoc ones together.
            var catalog = inherit != null ? new EditableAssetCatalog(inherit.AssetCatalog) : new EditableAssetCatalog();
            foreach (var transferable in transferables)
            {
                _transferables[transferable.Header.Id] = transferable;
                // The address pairs this instance's bundle id with the item's own id; lookups by
                // id are answered from the map above, not through this address.
                catalog.AddTransferable(new EditableAssetCatalog.TransferableEntry(transferable.Header.ResourceName, transferable.Header.Id, transferable.TypeId, new BundleContentAddress(_adhocBundleId, transferable.Header.Id)));
            }
            foreach (var transferableGroup in transferableGroups)
            {
                _transferableGroups[transferableGroup.Header.Id] = transferableGroup;
                catalog.AddTransferableGroup(new EditableAssetCatalog.TransferableGroupEntry(transferableGroup.Header.ResourceName, transferableGroup.Header.Id, transferableGroup.TypeId, new BundleContentAddress(_adhocBundleId, transferableGroup.Header.Id), null));
            }

            AssetCatalog = catalog;
        }

        /// <summary>
        /// Throws ArgumentException for null, empty or whitespace ids, and throws when the id is
        /// absent from AssetCatalog and there is no inherited storage.
        /// </summary>
        void VerifyId(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) throw new ArgumentException("id");
            if (!AssetCatalog.ContainsId(id))
            {
                if (_inherit != null)
                {
                    _inherit.AssetCatalog.ContainsId(id);
                }
                else
                {
                    throw new Exception("Unknown asset id: " + id);
                }
            }
        }

        /// <summary>
        /// Headers come only from the inherited storage, so with no inherited storage this throws
        /// even for ids that were supplied here.
        /// </summary>
        public AssetHeader GetAssetHeader(string id)
        {
            VerifyId(id);
            if(_inherit == null) throw new ArgumentException("Asset not found");
            return _inherit.GetAssetHeader(id);
        }

        public T GetAsset<T, P>(string id) where T : IProtobufConvertibleAsset<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            if(_inherit == null) throw new ArgumentException("Asset not found");
            return _inherit.GetAsset<T, P>(id);
        }

        /// <summary>
        /// Once VerifyId passes, a missing inherited storage is reported through onError rather
        /// than thrown; VerifyId failures are still thrown synchronously.
        /// </summary>
        public void GetAssetAsync<T, P>(string id, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : IProtobufConvertibleAsset<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            if (_inherit == null)
            {
                onError(new ArgumentException("Asset not found"));
                return;
            }

            _inherit.GetAssetAsync<T, P>(id, option, onComplete, onError);
        }

        public byte[] GetAssetBytes(string id)
        {
            VerifyId(id);
            if(_inherit == null) throw new ArgumentException("Asset not found");
            return _inherit.GetAssetBytes(id);
        }

        public void GetAssetBytesAsync(string id, AsyncResourceRequestOption option, Action<byte[]> onComplete, Action<Exception> onError)
        {
            VerifyId(id);
            if (_inherit == null)
            {
                onError(new ArgumentException("Asset not found"));
                return;
            }

            _inherit.GetAssetBytesAsync(id, option, onComplete, onError);
        }

        /// <summary>
        /// The exact-type check means a request for a subtype of Transferable bypasses the map and
        /// goes to the inherited storage. A deep clone is returned, so callers can edit the result
        /// without changing the stored copy.
        /// </summary>
        public T GetTransferable<T, P>(string id) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            if (typeof(T) == typeof(Transferable) && _transferables.ContainsKey(id))
            {
                return (T)(object)_transferables[id].CloneSpecificDeep();
            }

            if (_inherit != null) return _inherit.GetTransferable<T, P>(id);
            throw new ArgumentException("Asset not found");
        }

        public void GetTransferableAsync<T, P>(string id, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            // For an in-memory hit, onComplete runs synchronously, before this method returns.
            if (typeof(T) == typeof(Transferable) && _transferables.ContainsKey(id))
            {
                onComplete((T)(object)_transferables[id].CloneSpecificDeep());
                return;
            }

            if (_inherit != null)
            {
                _inherit.GetTransferableAsync<T, P>(id, option, onComplete, onError);
                return;
            }
            
            throw new ArgumentException("Asset not found");
        }

        public T GetTransferableGroup<T, P>(string id) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            // Same lookup rules as GetTransferable, but applied to the group map and the exact
            // type TransferableGroup.
            if (typeof(T) == typeof(TransferableGroup) && _transferableGroups.ContainsKey(id))
            {
                return (T)(object)_transferableGroups[id].CloneSpecificDeep();
            }
            if(_inherit != null) return _inherit.GetTransferableGroup<T, P>(id);
            throw new ArgumentException("Asset not found");
        }

        public void GetTransferableGroupAsync<T, P>(string id, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            if (typeof(T) == typeof(TransferableGroup) && _transferableGroups.ContainsKey(id))
            {
                onComplete((T)(object)_transferableGroups[id].CloneSpecificDeep());
                return;
            }
            if (_inherit != null)
            {
                _inherit.GetTransferableGroupAsync<T, P>(id, option, onComplete, onError);
                return;
            }
            throw new ArgumentException("Asset not found");
        }

        /// <summary>
        /// Loading Unity objects by bundle address is not supported, for ad hoc and inherited
        /// assets alike.
        /// </summary>
        public T GetObject<T>(BundleContentAddress address) where T : UnityEngine.Object
        {
            throw new NotSupportedException();
        }

        public void GetObjectAsync<T>(BundleContentAddress address, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : UnityEngine.Object
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The inherited storage is not disposed here.
        /// </summary>
        public void Dispose()
        {
            // なんもしない
        }
    }
}
