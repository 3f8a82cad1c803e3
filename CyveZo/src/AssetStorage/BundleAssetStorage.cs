/*
 * Resolves catalog ids to bundle addresses and reads protobuf-encoded assets, transferables and
 * transferable groups from the bundle manager's read-only file systems. It also reads Unity
 * objects directly by address. Each id-based call first checks the id against the catalog, looks
 * up the address for that kind, then reads the bytes synchronously or through callbacks and
 * converts them with BinarySerializationUtil. Each read opens a file system for the address's
 * bundle and disposes it once the read ends, whether it succeeds or fails. Dispose passes straight
 * through to the bundle manager.
 */
using Google.Protobuf;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Protobuf;

using VoidAction = System.Action;
using AssetHeader = CyveZo.Common.AssetTypes.AssetHeader;

namespace CyveZo.AssetStorage
{
public sealed class BundleAssetStorage : IBundleAssetStorage
{
    /// <summary>
    /// Returns the same catalog instance that the lookups use, so edits made through it affect
    /// later id checks and address lookups.
    /// </summary>
    public EditableAssetCatalog AssetCatalog { get => editableCatalog; }

    public BundleAssetStorage(
        EditableAssetCatalog editableCatalog,
        IReadOnlyBundleManager bundleManager)
    {
        if (bundleManager == null)
        {
            throw new System.ArgumentNullException(nameof(bundleManager));
        }
        this.bundleManager = bundleManager;
        this.editableCatalog = editableCatalog;
    }

    public EagerBundlePreparationInfo GetEagerBundlePreparationInfo()
    {
        return bundleManager.GetEagerBundlePreparationInfo();
    }

    public void PrepareEagerBundlesAsync(
        AsyncResourceRequestOption option,
        System.Action<BundlePreparationProgress> onProgress,
        VoidAction onSuccess,
        System.Action<System.Exception> onError)
    {
        bundleManager.PrepareEagerBundlesAsync(
            option,
            onProgress,
            onSuccess,
            onError);
    }

    private readonly EditableAssetCatalog editableCatalog;
    private readonly IReadOnlyBundleManager bundleManager;

    /// <summary>
    /// A blank id throws ArgumentException, and an id missing from the catalog throws Exception.
    /// Both are thrown synchronously, so even the async methods throw before any callback is
    /// registered.
    /// </summary>
    private void VerifyId(string id)
    {
        if (string.IsNullOrWhiteSpace(id))
        {
            throw new System.ArgumentException(nameof(id));
        }
        if (!editableCatalog.ContainsId(id))
        {
            throw new System.Exception("Unknown asset id: " + id);
        }
    }

    private byte[] GetBytes(BundleContentAddress address)
    {
        // The using block disposes the file system right after the read, releasing the bundle
        // reference it holds.
        using (IReadOnlyFileSystem fs = bundleManager.OpenReadOnly(address.bundle))
        {
            return fs.GetBytes(address.path);
        }
    }

    private void GetBytesAsync(
        BundleContentAddress address,
        AsyncResourceRequestOption option,
        System.Action<byte[]> onSuccess,
        System.Action<System.Exception> onError)
    {
        // The file system is disposed in both inner callbacks before the caller's callback runs.
        // If opening fails there is no file system, so onError is passed straight through.
        bundleManager.OpenReadOnlyAsync(
            address.bundle,
            option,
            (fs) =>
            {
                fs.GetBytesAsync(
                    address.path,
                    (bytes) =>
                    {
                        fs.Dispose();
                        onSuccess(bytes);
                    },
                    (e) =>
                    {
                        fs.Dispose();
                        onError(e);
                    }
                );
            },
            (e) =>
            {
                onError(e);
            });
    }

    public AssetHeader GetAssetHeader(string id)
    {
        VerifyId(id);
        var address = editableCatalog.GetAssetAddressById(id);
        // The whole asset is read and parsed, but only its header is kept and converted.
        var protoAsset = BinarySerializationUtil.ConvertBytesToProtobufObject<GenericAsset>(GetBytes(address));
        var assetHeader = new AssetHeader();
        assetHeader.FromProtobuf(1, protoAsset.Header);
        return assetHeader;
    }

    public T GetAsset<T, P>(string id) where T : IProtobufConvertibleAsset<P>, new() where P : IMessage, new()
    {
        VerifyId(id);
        var address = editableCatalog.GetAssetAddressById(id);
        return BinarySerializationUtil.ConvertBytesToAsset<T, P>(GetBytes(address));
    }

    public void GetAssetAsync<T, P>(string id, AsyncResourceRequestOption option, System.Action<T> onComplete, System.Action<System.Exception> onError) where T : IProtobufConvertibleAsset<P>, new() where P : IMessage, new()
    {
        VerifyId(id);
        var address = editableCatalog.GetAssetAddressById(id);
        GetBytesAsync(
            address,
            option,
            (byte[] bytes) =>
            {
                // Conversion runs after the file system is already disposed, because only the
                // bytes are needed at this point.
                var asset = BinarySerializationUtil.ConvertBytesToAsset<T, P>(bytes);
                onComplete(asset);
            },
            onError);
    }

    public byte[] GetAssetBytes(string id)
    {
        VerifyId(id);
        var address = editableCatalog.GetAssetAddressById(id);
        return GetBytes(address);
    }

    public void GetAssetBytesAsync(string id, AsyncResourceRequestOption option, System.Action<byte[]> onComplete, System.Action<System.Exception> onError)
    {
        VerifyId(id);
        var address = editableCatalog.GetAssetAddressById(id);
        GetBytesAsync(address, option, onComplete, onError);
    }

    public T GetTransferable<T, P>(string id) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
    {
        VerifyId(id);
        var address = editableCatalog.GetTransferableAddressById(id);
        return BinarySerializationUtil.ConvertBytesToTransferable<T, P>(GetBytes(address));
    }

    public void GetTransferableAsync<T, P>(string id, AsyncResourceRequestOption option, System.Action<T> onComplete, System.Action<System.Exception> onError) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
    {
        VerifyId(id);
        var address = editableCatalog.GetTransferableAddressById(id);
        GetBytesAsync(
            address,
            option,
            (byte[] bytes) =>
            {
                var transferable = BinarySerializationUtil.ConvertBytesToTransferable<T, P>(bytes);
                onComplete(transferable);
            },
            onError);
    }

    public T GetTransferableGroup<T, P>(string id) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
    {
        VerifyId(id);
        // Groups use their own address lookup but are decoded with the same converter as single
        // transferables.
        var address = editableCatalog.GetTransferableGroupAddressById(id);
        return BinarySerializationUtil.ConvertBytesToTransferable<T, P>(GetBytes(address));
    }

    public void GetTransferableGroupAsync<T, P>(string id, AsyncResourceRequestOption option, System.Action<T> onComplete, System.Action<System.Exception> onError) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new()
    {
        VerifyId(id);
        var address = editableCatalog.GetTransferableGroupAddressById(id);
        GetBytesAsync(
            address,
            option,
            (byte[] bytes) =>
            {
                var transferable = BinarySerializationUtil.ConvertBytesToTransferable<T, P>(bytes);
                onComplete(transferable);
            },
            onError);
    }

    /// <summary>
    /// This method takes an address directly, so no catalog id check takes place.
    /// </summary>
    public T GetObject<T>(BundleContentAddress address) where T : Object
    {
        using (IReadOnlyFileSystem fs = bundleManager.OpenReadOnly(address.bundle))
        {
            return fs.GetObject<T>(address.path);
        }
    }

    public void GetObjectAsync<T>(
        BundleContentAddress address,
        AsyncResourceRequestOption option,
        System.Action<T> onSuccess,
        System.Action<System.Exception> onError) where T : Object
    {
        bundleManager.OpenReadOnlyAsync(
            address.bundle,
            option,
            (fs) =>
            {
                // The value the callback receives as "bytes" is the loaded object of type T.
                fs.GetObjectAsync<T>(
                    address.path,
                    (bytes) =>
                    {
                        fs.Dispose();
                        onSuccess(bytes);
                    },
                    (e) =>
                    {
                        fs.Dispose();
                        onError(e);
                    }
                );
            },
            (e) =>
            {
                onError(e);
            });
    }

    public void Dispose()
    {
        // The bundle manager passed to the constructor is disposed here along with this storage.
        bundleManager.Dispose();
    }
}

}
