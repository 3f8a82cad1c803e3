/*
 * Declares the contracts of the asset storage layer. IAssetStorage looks up assets, transferables,
 * transferable groups and Unity objects by id or address, and IBundleAssetStorage adds eager
 * bundle preparation. IBundleLoader and IReadOnlyBundleManager open bundles as IReadOnlyFileSystem
 * instances, and IPathMapper turns ids into BundleContentAddress values. Most lookups come in a
 * blocking form and an async form that reports through onComplete or onError. The two cache
 * classes hand out owned file systems on demand: each GetOwned call adds one reference to a shared
 * counter and returns a new file system, whose Dispose disposes the handle or decrements the
 * counter.
 */
using System;
using Google.Protobuf;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;

namespace CyveZo.AssetStorage
{
    public interface IAssetStorage
        : IDisposable
    {
        EditableAssetCatalog AssetCatalog { get; }

        AssetHeader GetAssetHeader(string id);

        /// <summary>
        /// The generic constraints tie each lookup to its kind. T must implement
        /// IProtobufConvertibleAsset&lt;P&gt; here and IProtobufConvertibleTransferable&lt;P&gt;
        /// for transferables, and P must be a protobuf message with a parameterless constructor.
        /// </summary>
        T GetAsset<T, P>(string id) where T : IProtobufConvertibleAsset<P>, new() where P : IMessage, new();

        void GetAssetAsync<T, P>(string id, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : IProtobufConvertibleAsset<P>, new() where P : IMessage, new();

        byte[] GetAssetBytes(string id);

        void GetAssetBytesAsync(string id, AsyncResourceRequestOption option, Action<byte[]> onComplete, Action<Exception> onError);

        T GetTransferable<T, P>(string id) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new();

        void GetTransferableAsync<T, P>(string id, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new();

        T GetTransferableGroup<T, P>(string id) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new();

        void GetTransferableGroupAsync<T, P>(string id, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : IProtobufConvertibleTransferable<P>, new() where P : IMessage, new();

        T GetObject<T>(BundleContentAddress address) where T : UnityEngine.Object;

        void GetObjectAsync<T>(BundleContentAddress address, AsyncResourceRequestOption option, Action<T> onComplete, Action<Exception> onError) where T : UnityEngine.Object;
    }

    public interface IBundleAssetStorage
        : IAssetStorage, IDisposable
    {
        EagerBundlePreparationInfo GetEagerBundlePreparationInfo();
        void PrepareEagerBundlesAsync(AsyncResourceRequestOption option, Action<BundlePreparationProgress> onProgress, Action onSuccess, Action<Exception> onError);
    }

    public interface IBundleLoader
        : IDisposable
    {
        /// <summary>
        /// Returns the opened file system together with a cache for the same bundle, through which
        /// more owned file systems can be obtained while the cache stays valid.
        /// </summary>
        void Load(EditableBundleCatalog.Address address, out IReadOnlyFileSystem result, out IUnownedResourceCache<IReadOnlyFileSystem> cache);

        void LoadAsync(EditableBundleCatalog.Address address, AsyncResourceRequestOption option, Action<IReadOnlyFileSystem, IUnownedResourceCache<IReadOnlyFileSystem>> onSuccess, Action<Exception> onError);

        void PrepareEagerBundleAsync(EditableBundleCatalog.Address address, AsyncResourceRequestOption option, Action onSuccess, Action<Exception> onError);

        bool IsAlreadyPrepared(EditableBundleCatalog.Address bundleEntry);
    }

    /// <summary>
    /// Each Contains method pairs with the Get...ById method of the same kind, letting a caller
    /// check an id before asking for its address.
    /// </summary>
    public interface IPathMapper
    {
        bool ContainsAssetId(string id);
        bool ContainsTransferableId(string id);
        bool ContainsTransferableGroupId(string id);

        BundleContentAddress GetAssetAddressById(string id);
        BundleContentAddress GetTransferableAddressById(string id);
        BundleContentAddress GetTransferableGroupAddressById(string id);
    }

    public interface IReadOnlyBundleManager
        : IDisposable
    {
        IReadOnlyFileSystem OpenReadOnly(string bundle);
        void OpenReadOnlyAsync(string bundle, AsyncResourceRequestOption option, Action<IReadOnlyFileSystem> onSuccess, Action<Exception> onError);

        EagerBundlePreparationInfo GetEagerBundlePreparationInfo();
        void PrepareEagerBundlesAsync(AsyncResourceRequestOption option, Action<BundlePreparationProgress> onProgress, Action onSuccess, Action<Exception> onError);
    }

    public interface IReadOnlyFileSystem
        : IDisposable
    {
        bool IsDisposed { get; }

        byte[] GetBytes(string path);

        T GetObject<T>(string path) where T : UnityEngine.Object;

        void GetBytesAsync(string path, Action<byte[]> onComplete, Action<Exception> onError);

        void GetObjectAsync<T>(string path, Action<T> onComplete, Action<Exception> onError) where T : UnityEngine.Object;
    }

    /// <summary>
    /// A non-owning view of a disposable resource: IsValid tells whether it can still be used, and
    /// GetOwned returns a new instance that the caller owns and must dispose.
    /// </summary>
    public interface IUnownedResourceCache<T>
        where T : IDisposable
    {
        bool IsValid { get; }

        T GetOwned();
    }

    /// <summary>
    /// Keeps the bundle handle without taking a reference of its own, and reads its validity from
    /// the handle.
    /// </summary>
    public sealed class UnownedAssetBundleFileSystemCache
        : IUnownedResourceCache<IReadOnlyFileSystem>
    {
        public UnownedAssetBundleFileSystemCache(ReferenceCounted<AssetBundle> assetBundleHandle, AssetBundleFileSystem.BytesModifier bytesModifier)
        {
            if (assetBundleHandle == null)
            {
                throw new ArgumentNullException("assetBundleHandle");
            }

            this.assetBundle = assetBundleHandle;
            this.bytesModifier = bytesModifier;
        }

        public bool IsValid
        {
            get
            {
                return assetBundle.IsValid;
            }
        }

        public IReadOnlyFileSystem GetOwned()
        {
            // The increment comes before wrapping because the new file system's Dispose disposes
            // this same handle, so each owned instance carries the one reference taken here.
            assetBundle.IncrementReferenceCount();
            return new AssetBundleFileSystem(assetBundle, bytesModifier);
        }

        private readonly ReferenceCounted<AssetBundle> assetBundle;
        private readonly AssetBundleFileSystem.BytesModifier bytesModifier;
    }

    public sealed class UnownedDummyFileSystemCache
        : IUnownedResourceCache<IReadOnlyFileSystem>
    {
        private readonly DummyFileSystemReferenceCounter referenceCounter;

        public UnownedDummyFileSystemCache(DummyFileSystemReferenceCounter referenceCounter)
        {
            this.referenceCounter = referenceCounter;
        }

        public bool IsValid
        {
            get
            {
                return referenceCounter.IsValid;
            }
        }

        /// <summary>
        /// Implemented explicitly, so GetOwned is callable only through the IUnownedResourceCache
        /// interface. Each call adds one count, which the returned ResourcesFileSystem removes in
        /// its Dispose.
        /// </summary>
        IReadOnlyFileSystem IUnownedResourceCache<IReadOnlyFileSystem>.GetOwned()
        {
            this.referenceCounter.IncrementReferenceCount();
            return new ResourcesFileSystem(this.referenceCounter);
        }
    }
}
