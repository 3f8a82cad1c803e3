/*
 * Serves assets, transferables and transferable groups to the generator by resolving each id
 * through an EditableAssetCatalog to a bundle address, reading the bytes from that bundle through
 * GeneratorBundleManager, and deserializing them with BinarySerializationUtil. When an inherited
 * storage is supplied and the resolved bundle is not in this manager's bundle catalog, the read is
 * handed to that storage instead. Writing goes through DataWriter objects from CreateDataWriter,
 * which share this storage's catalog and bundle manager. The Clear methods choose bundles by entry
 * kind and remove each from both the catalog and the bundle manager.
 */
using System;
using System.Linq;
using Google.Protobuf;
using UnityEngine;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Protobuf;
using AssetHeader = CyveZo.Common.AssetTypes.AssetHeader;


namespace CyveZo.DataGenerator.AssetStorage
{
    /// <summary>
    /// Editor 環境での使用を想定した、IAssetStorage 実装クラス。
    /// </summary>
    public sealed class GeneratorAssetStorage : IBundleAssetStorage
    {
        // 編集用のカタログ。ここへの登録が現在のシーンに反映される。
        public EditableAssetCatalog AssetCatalog { get; }

        /// <summary>
        /// Reads through to the manager on every access, so it reflects the bundles the manager
        /// currently holds.
        /// </summary>
        public EditableBundleCatalog BundleCatalog { get => _bundleManager.BundleCatalog; }

        private readonly GeneratorBundleManager _bundleManager;

        /// <summary>
        /// 保存するやつ
        /// 仮想的な ファイルベース
        /// IAssetStorage のファイルは、ここのやつで具体的に持つ必要がないので、
        /// 抽象的に持つ
        /// </summary>
        private readonly string _basePath;

        /// <summary>
        /// Optional fallback storage; each getter defers to it when the address's bundle is unknown
        /// to this manager.
        /// </summary>
        private readonly IAssetStorage _inherit;
        private readonly bool _inMemory;

        /// <summary>
        /// Only bundleManager is null-checked; editableCatalog and basePath are stored as given.
        /// </summary>
        public GeneratorAssetStorage(EditableAssetCatalog editableCatalog, GeneratorBundleManager bundleManager, string basePath, bool isDryRun = false, IAssetStorage inherit = null)
        {
            if (bundleManager == null)
            {
                throw new ArgumentNullException("bundleManager");
            }
            _bundleManager = bundleManager;

            AssetCatalog = editableCatalog;
            _basePath = basePath;

            _inherit = inherit;
        }

        /// <summary>
        /// Throws for a blank id. An id absent from this catalog throws unless a fallback storage
        /// exists, in which case the method returns without throwing.
        /// </summary>
        private void VerifyId(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException("id");
            }

            if (!AssetCatalog.ContainsId(id))
            {
                if (_inherit != null)
                {
                    _inherit.AssetCatalog.ContainsId(id);
                    return;
                }
                throw new Exception("Unknown asset id: " + id);
            }
        }

        private byte[] GetBytes(BundleContentAddress address)
        {
            // Opens a read-only handle for this single read and disposes it before returning.
            using (var fs = _bundleManager.OpenReadOnly(address.bundle))
            {
                return fs.GetBytes(address.path);
            }
        }

        private void GetBytesAsync(BundleContentAddress address, AsyncResourceRequestOption option, Action<byte[]> onSuccess, Action<Exception> onError)
        {
            // The handle is disposed in both the success and the error path of the read; if
            // opening the bundle fails, onError receives the exception with no handle to close.
            _bundleManager.OpenReadOnlyAsync(
                address.bundle,
                option,
                fs => fs.GetBytesAsync(
                    address.path,
                    bytes =>
                    {
                        fs.Dispose();
                        onSuccess(bytes);
                    },
                    e =>
                    {
                        fs.Dispose();
                        onError(e);
                    }
                ),
                e => onError(e)
            );
        }

        // Asset を持つ、TransferableGroup, Transferable の header 部をパースで取り出して返す。
        public AssetHeader GetAssetHeader(string id)
        {
            VerifyId(id);
            var bundleContentAddress = AssetCatalog.GetAssetAddressById(id);
            // The address is looked up in this catalog first, so the id needs an address here even
            // when the bytes come from the fallback; the fallback is used only when the bundle is
            // unknown locally and a fallback exists.
            if (!_bundleManager.BundleCatalog.Contains(bundleContentAddress.bundle) && _inherit != null) return _inherit.GetAssetHeader(id);
            // The stored bytes are parsed as a GenericAsset message and only its header is
            // converted and returned.
            var genericAsset = BinarySerializationUtil.ConvertBytesToProtobufObject<GenericAsset>(GetBytes(bundleContentAddress));
            var res = new AssetHeader();
            res.FromProtobuf(1, genericAsset.Header);
            return res;
        }

        // T は、Asset のサブクラス。P は T の Protobuf Message 表現。
        public T GetAsset<T, P>(string id) where T : IProtobufConvertibleAsset<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            var bundleContentAddress = AssetCatalog.GetAssetAddressById(id);
            if (!_bundleManager.BundleCatalog.Contains(bundleContentAddress.bundle) && _inherit != null) return _inherit.GetAsset<T, P>(id);
            // Synchronous read followed by conversion of the bytes to T through its message type
            // P.
            return BinarySerializationUtil.ConvertBytesToAsset<T, P>(GetBytes(bundleContentAddress));
        }

        public void GetAssetAsync<T, P>(string id, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : IProtobufConvertibleAsset<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            var bundleContentAddress = AssetCatalog.GetAssetAddressById(id);
            if (!_bundleManager.BundleCatalog.Contains(bundleContentAddress.bundle) && _inherit != null)
            {
                _inherit.GetAssetAsync<T, P>(id, option, onComplete, onError);
                return;
            }
            // Conversion runs in the success callback, which GetBytesAsync calls only after
            // disposing the bundle handle.
            GetBytesAsync(
                bundleContentAddress,
                option,
                bytes =>
                {
                    var asset = BinarySerializationUtil.ConvertBytesToAsset<T, P>(bytes);
                    onComplete(asset);
                },
                onError
            );
        }

        public byte[] GetAssetBytes(string id)
        {
            VerifyId(id);
            var address = AssetCatalog.GetAssetAddressById(id);
            if (!_bundleManager.BundleCatalog.Contains(address.bundle) && _inherit != null) return _inherit.GetAssetBytes(id);
            // Returns the stored bytes without deserializing them, as needed for payloads staged
            // through DataWriter.AddAssetBytes.
            return GetBytes(address);
        }

        public void GetAssetBytesAsync(string id, AsyncResourceRequestOption option, Action<byte[]> onComplete, Action<Exception> onError)
        {
            VerifyId(id);
            var address = AssetCatalog.GetAssetAddressById(id);

            if (!_bundleManager.BundleCatalog.Contains(address.bundle) && _inherit != null)
            {
                _inherit.GetAssetBytesAsync(id, option, onComplete, onError);
                return;
            }

            GetBytesAsync(
                address,
                option,
                onComplete,
                onError
            );
        }

        public T GetTransferable<T, P>(string id) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            // Uses the transferable address lookup rather than the asset one; otherwise the flow
            // matches GetAsset.
            var bundleContentAddress = AssetCatalog.GetTransferableAddressById(id);
            if (!_bundleManager.BundleCatalog.Contains(bundleContentAddress.bundle) && _inherit != null) return _inherit.GetTransferable<T, P>(id);
            return BinarySerializationUtil.ConvertBytesToTransferable<T, P>(GetBytes(bundleContentAddress));
        }

        public void GetTransferableAsync<T, P>(string id, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            var bundleContentAddress = AssetCatalog.GetTransferableAddressById(id);

            if (!_bundleManager.BundleCatalog.Contains(bundleContentAddress.bundle) && _inherit != null)
            {
                _inherit.GetTransferableAsync<T, P>(id, option, onComplete, onError);
                return;
            }

            GetBytesAsync(
                bundleContentAddress,
                option,
                bytes =>
                {
                    var transferable = BinarySerializationUtil.ConvertBytesToTransferable<T, P>(bytes);
                    onComplete(transferable);
                },
                onError
            );
        }

        public T GetTransferableGroup<T, P>(string id) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            var bundleContentAddress = AssetCatalog.GetTransferableGroupAddressById(id);
            if (!_bundleManager.BundleCatalog.Contains(bundleContentAddress.bundle) && _inherit != null) return _inherit.GetTransferableGroup<T, P>(id);
            // Groups are converted with the same transferable converter as single transferables;
            // only the catalog lookup differs.
            return BinarySerializationUtil.ConvertBytesToTransferable<T, P>(GetBytes(bundleContentAddress));
        }

        public void GetTransferableGroupAsync<T, P>(string id, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
        {
            VerifyId(id);
            var bundleContentAddress = AssetCatalog.GetTransferableGroupAddressById(id);

            if (!_bundleManager.BundleCatalog.Contains(bundleContentAddress.bundle) && _inherit != null)
            {
                _inherit.GetTransferableGroupAsync<T, P>(id, option, onComplete, onError);
                return;
            }

            GetBytesAsync(
                bundleContentAddress,
                option,
                bytes =>
                {
                    var transferable = BinarySerializationUtil.ConvertBytesToTransferable<T, P>(bytes);
                    onComplete(transferable);
                },
                onError
            );
        }

        public T GetObject<T>(BundleContentAddress address)
            where T : UnityEngine.Object
        {
            // Always throws: this storage offers no Unity object loading, synchronous or
            // asynchronous.
            throw new NotSupportedException("GetObject is not supported by GeneratorAssetStorage");
        }

        public void GetObjectAsync<T>(BundleContentAddress address, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError)
            where T : UnityEngine.Object
        {
            throw new NotSupportedException("GetObjectAsync is not supported by GeneratorAssetStorage");
        }

        public EagerBundlePreparationInfo GetEagerBundlePreparationInfo()
        {
            // An empty entry list, so callers have no eager bundles to prepare.
            return new EagerBundlePreparationInfo(new EagerBundlePreparationInfo.Entry[] { });
        }

        public void PrepareEagerBundlesAsync(AsyncResourceRequestOption option, Action<BundlePreparationProgress> onProgress, Action onSuccess, Action<Exception> onError)
        {
            // Reports success at once, synchronously, with no progress callbacks.
            onSuccess();
        }

        public DataWriter CreateDataWriter(string bundleName, bool dryRun, bool skipClearing = false)
        {
            BundleNameUtil.CheckBundleName(bundleName);
            if (!skipClearing)
            {
                // Catalog entries for the bundle are removed before the writer copies the catalog,
                // so the writer starts without that bundle's old entries; the bundle files
                // themselves are cleared only in Commit.
                AssetCatalog.ClearBundle(bundleName);
            }
            return new DataWriter(this, _bundleManager, bundleName, dryRun, skipClearing);
        }

        public void Clear()
        {
            // Empties the catalog and every bundle held by the manager.
            AssetCatalog.Clear();
            _bundleManager.Clear();
        }

        public void ClearAssets()
        {
            // ToArray collects the names before any clearing, because ClearBundle changes the
            // catalog being enumerated.
            foreach (var bundleName in AssetCatalog.AssetEntries
                .Select(entry => entry.address.bundle).Distinct().ToArray())
            {
                ClearBundle(bundleName);
            }
        }

        public void ClearTransferables()
        {
            // Names come from both transferable and group entries, deduplicated, and each named
            // bundle is cleared in full.
            foreach (var bundleName in AssetCatalog.TransferableEntries
                .Select(entry => entry.address.bundle)
                .Concat(AssetCatalog.TransferableGroupEntries.Select(entry => entry.address.bundle)).Distinct().ToArray())
            {
                ClearBundle(bundleName);
            }
        }

        public void ClearThumbnails()
        {
            // Thumbnail bundles come from group thumbnail addresses plus any eager or lazy bundle
            // whose name starts with the thumbnail prefix. A group without a thumbnail yields null
            // through the ?. operator, and the blank-name filter drops it.
            foreach (var bundleName in AssetCatalog.TransferableGroupEntries.Select(entry => entry.thumbnailAddress?.bundle)
                                        .Concat(BundleCatalog.EagerEntries.Select(entry => entry.address.bundle).Where(bundleName => bundleName.StartsWith("vroid-thumbnails-")))
                                        .Concat(BundleCatalog.LazyEntries.Select(entry => entry.address.bundle).Where(bundleName => bundleName.StartsWith("vroid-thumbnails-")))
                                        .Where(bundleName => !string.IsNullOrWhiteSpace(bundleName))
                                        .Distinct().ToArray())
            {
                ClearBundle(bundleName);
            }
        }

        public void ClearBundle(string bundleName)
        {
            // The name is validated first; then the catalog entries are removed, followed by the
            // bundle contents.
            BundleNameUtil.CheckBundleName(bundleName);
            AssetCatalog.ClearBundle(bundleName);
            _bundleManager.ClearBundle(bundleName);
        }

        // 生成物の配布時にはここがでてくることはない
        public void Dispose()
        {
        }
    }
}
