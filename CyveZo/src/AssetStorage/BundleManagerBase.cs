/*
 * Opens bundles listed in a catalog as read-only file systems, handling eager bundles, which open
 * synchronously, and lazy bundles, which load asynchronously. Eager results are kept per bundle
 * name as unowned resource caches, and a later request reuses a cache while it reports IsValid;
 * otherwise the bundle is opened again through the loader. Lazy requests share one
 * LazyBundleLoadOperation per bundle name: callers that arrive while it is Loading are queued as
 * listeners, and a Success with a still-valid cache answers at once. Error or Invalid starts a
 * fresh operation, which replaces the old one. Eager bundles can also be prepared ahead one by
 * one, with progress reported after each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.AssetStorage
{
    /// <summary>
    /// eager ロードや lazy ロードを考慮して
    /// バンドルを展開する処理をまとめたクラス
    /// </summary>
    public sealed class BundleManagerBase : IDisposable
    {
        /// <summary>
        /// eager load でオープンされたバンドルのキャッシュ
        /// bundle 側の key で管理
        /// </summary>
        readonly Dictionary<string, IUnownedResourceCache<IReadOnlyFileSystem>> cachedEagerBundleFileSystems;

        /// <summary>
        /// lazy load の最中のバンドル群
        /// bundle 側の key で管理
        /// </summary>
        readonly Dictionary<string, LazyBundleLoadOperation> lazyBundleLoadOperations;

        public BundleManagerBase()
        {
            cachedEagerBundleFileSystems = new Dictionary<string, IUnownedResourceCache<IReadOnlyFileSystem>>();
            lazyBundleLoadOperations = new Dictionary<string, LazyBundleLoadOperation>();
        }

        /// <summary>
        /// バンドルをダウンロード (オプション) して読み取り専用ファイルシステムを返す
        /// ロードに失敗したときは例外をスローする
        /// </summary>
        public IReadOnlyFileSystem OpenReadOnly(EditableBundleCatalog bundleCatalog,
                                                GenericBundleLoader genericBundleLoader,
                                                string bundle)
        {
            // Names outside lowercase letters, digits, '_' and '-' throw ArgumentException here,
            // before any cache lookup.
            BundleNameUtil.CheckBundleName(bundle);

            // 1. 既に開かれたことがあるならキャッシュを返す
            if (cachedEagerBundleFileSystems.TryGetValue(bundle, out var unownedResourceCache) && unownedResourceCache.IsValid)
            {
                // An entry that is present but no longer valid falls through, and the bundle is
                // opened again, overwriting the stale entry.
                return unownedResourceCache.GetOwned();
            }

            // 2. 開く
            var eagerEntry = bundleCatalog.GetEager(bundle);
            // Any exception from the catalog lookup or the loader propagates to the caller, and
            // the cache write below is then skipped.
            genericBundleLoader.OpenReadOnly(eagerEntry, out var readOnlyFileSystem, out unownedResourceCache);
            // The caller gets the loader's own instance, while later calls for this bundle get new
            // references through GetOwned on this cache.
            cachedEagerBundleFileSystems[bundle] = unownedResourceCache;

            // 3. 返す
            return readOnlyFileSystem;
        }

        /// <summary>
        /// Null callbacks throw, while an empty or whitespace name, a bundle missing from the
        /// catalog and a null option are reported through onError instead.
        /// </summary>
        public void OpenReadOnlyAsync(EditableBundleCatalog bundleCatalog,
                                      GenericBundleLoader genericBundleLoader,
                                      string bundle,
                                      AsyncResourceRequestOption option,
                                      Action<IReadOnlyFileSystem> onSuccess,
                                      Action<Exception> onError)
        {
            if (onSuccess == null) throw new ArgumentNullException(nameof(onSuccess));
            if (onError == null) throw new ArgumentNullException(nameof(onError));

            if (string.IsNullOrWhiteSpace(bundle))
            {
                onError(new ArgumentException(nameof(bundle)));
                return;
            }

            if (!bundleCatalog.Contains(bundle))
            {
                onError(new Exception($"no id: {bundle}"));
                return;
            }

            if (option == null)
            {
                onError(new ArgumentNullException(nameof(option)));
                return;
            }


            // Eager bundles reuse the synchronous path, and its exceptions, including a name that
            // fails the bundle-name pattern, are routed to onError.
            if (bundleCatalog.IsEager(bundle))
            {
                // eager バンドルなので即時に開く
                IReadOnlyFileSystem readOnlyFileSystem;
                try
                {
                    readOnlyFileSystem = OpenReadOnly(bundleCatalog, genericBundleLoader, bundle);
                }
                catch (Exception e)
                {
                    onError(e);
                    return;
                }

                // onSuccess is called outside the try, so an exception thrown by the callback
                // reaches the caller and is not reported as a load error.
                onSuccess(readOnlyFileSystem);
                return;
            }

            // Reads Status rather than the raw field, so a finished operation whose cache has
            // since become invalid shows up as Invalid.
            if (lazyBundleLoadOperations.TryGetValue(bundle, out var lazyBundleLoadOperation))
            {
                switch (lazyBundleLoadOperation.Status)
                {
                    // Breaking out of the switch leads to a new operation being started, which
                    // replaces this entry in the dictionary.
                    case LazyBundleLoadOperation.OperationStatus.Error:
                    {
                        // ロードが失敗しているので再度試みる
                        break;
                    }
                    case LazyBundleLoadOperation.OperationStatus.Invalid:
                    {
                        // ロードが有効でなくなっているので再度試みる
                        break;
                    }
                    case LazyBundleLoadOperation.OperationStatus.Loading:
                    {
                        // 進行中の lazy ロードオペレーションがあるのでリスナーを登録して待つ
                        lazyBundleLoadOperation.AddEventListener(onSuccess, onError);
                        return;
                    }
                    // CachedResult hands out a new owned reference through GetOwned on each read.
                    case LazyBundleLoadOperation.OperationStatus.Success:
                    {
                        // ロードが成功してキャッシュから返せるのでそれを使う
                        onSuccess(lazyBundleLoadOperation.CachedResult);
                        return;
                    }
                    default:
                        throw new InvalidOperationException($"Unknown OperationStatus: {lazyBundleLoadOperation.Status}");
                }
            }

            // load を開始する
            var lazyEntry = bundleCatalog.GetLazy(bundle);
            var newLazyBundleLoadOperation = new LazyBundleLoadOperation();
            // The listener is registered before Load because a listener added after completion is
            // sent an "already finished" error instead of the file system.
            newLazyBundleLoadOperation.AddEventListener(onSuccess, onError);
            newLazyBundleLoadOperation.Load(genericBundleLoader, option, lazyEntry);
            // The entry is stored after Load returns, so a load that completes synchronously is
            // already reflected in the status that later lookups read.
            lazyBundleLoadOperations[bundle] = newLazyBundleLoadOperation;
        }

        /// <summary>
        /// True only while the cached eager file system reports IsValid, so a stale entry counts as
        /// not loaded.
        /// </summary>
        bool IsEagerBundleLoaded(string bundle)
        {
            if (cachedEagerBundleFileSystems.TryGetValue(bundle, out var unownedResourceCache) && unownedResourceCache.IsValid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Error and Invalid count as not loaded, matching the statuses for which OpenReadOnlyAsync
        /// starts a new load.
        /// </summary>
        bool IsLazyBundleLoadedOrLoading(string bundle)
        {
            if (lazyBundleLoadOperations.TryGetValue(bundle, out var lazyBundleLoadOperation))
            {
                switch (lazyBundleLoadOperation.Status)
                {
                    case LazyBundleLoadOperation.OperationStatus.Loading:
                    case LazyBundleLoadOperation.OperationStatus.Success:
                        return true;
                }
            }

            return false;
        }


        public bool IsBundleLoadedOrLoading(string bundle)
        {
            return IsEagerBundleLoaded(bundle) || IsLazyBundleLoadedOrLoading(bundle);
        }

        /// <summary>
        /// Lists only the eager entries that the loader does not report as already prepared, so
        /// callers can see how much is left to download.
        /// </summary>
        public EagerBundlePreparationInfo GetEagerBundlePreparationInfo(EditableBundleCatalog bundleCatalog, GenericBundleLoader genericBundleLoader)
        {
            var downloadBundleList = new List<EagerBundlePreparationInfo.Entry>();

            foreach (var eagerEntry in bundleCatalog.EagerEntries)
            {
                if (genericBundleLoader.IsAlreadyPrepared(eagerEntry)) continue;

                // The Entry constructor checks the bundle name and throws if it does not match the
                // pattern.
                var entry = new EagerBundlePreparationInfo.Entry(eagerEntry.address.bundle, eagerEntry.size);
                downloadBundleList.Add(entry);
            }

            return new EagerBundlePreparationInfo(downloadBundleList);
        }

        /// <summary>
        /// Prepares the eager entries one at a time through the callback combinator and reports
        /// progress after each one succeeds.
        /// </summary>
        public void PrepareEagerBundlesAsync(EditableBundleCatalog bundleCatalog,
                                             GenericBundleLoader genericBundleLoader,
                                             AsyncResourceRequestOption option,
                                             Action<BundlePreparationProgress> onProgress,
                                             Action onSuccess,
                                             Action<Exception> onError)
        {
            var numAllBundles = bundleCatalog.EagerEntries.Count();

            CallbackCombinatorUtil.ExecuteSequentiallyWithIndexAsync(
                bundleCatalog.EagerEntries,
                (index, eagerEntry, onSuccessInner, onErrorInner) =>
                {
                    genericBundleLoader.PrepareEagerBundleAsync(eagerEntry, option, () =>
                    {
                        // index is zero-based, so adding one gives the count finished so far; with
                        // 4 eager entries, the third completed prepare reports numAllBundles 4 and
                        // numPreparedBundles 3.
                        onProgress(new BundlePreparationProgress(numAllBundles, index + 1));
                        onSuccessInner();
                    }, onErrorInner);
                },
                onSuccess,
                onError,
                Debug.LogException);
        }

        /// <summary>
        /// Marks each lazy operation as disposed, so a load that finishes afterwards disposes its
        /// file system instead of passing it on; eager cache entries are not touched here.
        /// </summary>
        public void Dispose()
        {
            foreach (var lazyBundleLoadOperation in lazyBundleLoadOperations.Values)
            {
                lazyBundleLoadOperation.Dispose();
            }
        }

        /// <summary>
        /// Tracks one asynchronous lazy open: listeners queue while it is Loading, and then one of
        /// the two primary handlers sets the final status, notifies each queued listener once and
        /// clears the list.
        /// </summary>
        public sealed class LazyBundleLoadOperation : IDisposable
        {
            /// <summary>
            /// Set by Dispose and checked only when the load succeeds.
            /// </summary>
            bool disposed;

            readonly List<EventListener> eventListeners;

            /// <summary>
            /// The raw status; a stored Success is reported as Invalid through Status once the
            /// cache stops being valid.
            /// </summary>
            OperationStatus status;

            /// <summary>
            /// Assigned from the loader on success and used to hand out further owned references.
            /// </summary>
            IUnownedResourceCache<IReadOnlyFileSystem> unownedResourceCache;

            Exception exception;

            /// <summary>
            /// Loading, Error and Invalid pass through unchanged, while Success is checked again
            /// against the cache's validity on every read.
            /// </summary>
            public OperationStatus Status
            {
                get
                {
                    switch (status)
                    {
                        case OperationStatus.Loading:
                        case OperationStatus.Error:
                        case OperationStatus.Invalid:
                            return status;
                        case OperationStatus.Success:
                        {
                            if (HasValidCache())
                            {
                                return OperationStatus.Success;
                            }

                            return OperationStatus.Invalid;
                        }
                        default:
                            throw new InvalidOperationException($"Unknown OperationStatus: {status}");
                    }
                }
            }

            /// <summary>
            /// Throws unless the raw status is Success and the cache is still valid, and each read
            /// returns a new owned reference.
            /// </summary>
            public IReadOnlyFileSystem CachedResult
            {
                get
                {
                    if (status != OperationStatus.Success)
                    {
                        throw new InvalidOperationException($"Cannot get CachedResult from an operation with status: {Status}");
                    }

                    if (!HasValidCache())
                    {
                        throw new InvalidOperationException("Cache already invalidated");
                    }

                    return unownedResourceCache.GetOwned();
                }
            }

            /// <summary>
            /// Starts in Loading before Load is called, so listeners can be added before the load
            /// begins.
            /// </summary>
            public LazyBundleLoadOperation()
            {
                status = OperationStatus.Loading;
                unownedResourceCache = null;
                exception = null;
                eventListeners = new List<EventListener>();
            }

            public void Load(GenericBundleLoader genericBundleLoader, AsyncResourceRequestOption option, EditableBundleCatalog.LazyEntry lazyEntry)
            {
                genericBundleLoader.OpenReadOnlyAsync(lazyEntry, option, PrimaryOnSuccessHandler, PrimaryOnErrorHandler);
            }

            /// <summary>
            /// Listeners are accepted only while Loading; after completion, onError is called at
            /// once with an "already finished" exception and the listener is not kept.
            /// </summary>
            public void AddEventListener(Action<IReadOnlyFileSystem> onSuccess, Action<Exception> onError)
            {
                if (onSuccess == null) throw new ArgumentNullException(nameof(onSuccess));
                if (onError == null) throw new ArgumentNullException(nameof(onError));

                // お行儀が良い実装でない場合に備えて一応外部から状態が変えられないか確かめる
                if (status != OperationStatus.Loading)
                {
                    onError(new Exception($"Operation is already finished: {status}"));
                    return;
                }

                var eventListener = new EventListener(onSuccess, onError);
                eventListeners.Add(eventListener);
            }

            /// <summary>
            /// Every listener except the last gets a fresh owned reference from the cache, and the
            /// last gets the loader's instance; with three listeners, GetOwned is called twice and
            /// the loader's instance goes to the third.
            /// </summary>
            void PrimaryOnSuccessHandler(IReadOnlyFileSystem readOnlyFileSystem, IUnownedResourceCache<IReadOnlyFileSystem> unownedResourceCache)
            {
                status = OperationStatus.Success;
                this.unownedResourceCache = unownedResourceCache;

                // When no listener is waiting, or after Dispose, the loader's instance is
                // disposed, but the cache is still kept, so Status can report Success while the
                // cache stays valid.
                if (eventListeners.Count == 0 || disposed)
                {
                    readOnlyFileSystem.Dispose();
                    return;
                }

                // for のネストを浅く保つため最後の要素は例外処理なしで末尾で処理する
                for (var i = 0; i < eventListeners.Count - 1; i++)
                {
                    try
                    {
                        // A failure in GetOwned or in a callback is logged, and the loop moves on
                        // to the next listener.
                        var fs = unownedResourceCache.GetOwned();
                        eventListeners[i].onSuccess(fs);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }

                // このスコープから抜けると readOnlyFileSystem を破棄することになるので、最後の要素については外部から渡されたものを参照として使う
                try
                {
                    eventListeners[eventListeners.Count - 1].onSuccess(readOnlyFileSystem);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }

                // リスナーを全て呼び出したのでリストを解放する
                eventListeners.Clear();
            }

            /// <summary>
            /// Sets Error and calls each queued onError; an exception thrown by one listener is
            /// logged so the remaining listeners are still notified.
            /// </summary>
            void PrimaryOnErrorHandler(Exception exception)
            {
                status = OperationStatus.Error;
                this.exception = exception;
                foreach (var eventListener in eventListeners)
                {
                    try
                    {
                        eventListener.onError(exception);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }

                // リスナーを全て呼び出したのでリストを解放する
                eventListeners.Clear();
            }

            /// <summary>
            /// Both Status and CachedResult depend on this check.
            /// </summary>
            bool HasValidCache()
            {
                return unownedResourceCache != null && unownedResourceCache.IsValid;
            }


            public void Dispose()
            {
                disposed = true;
            }

            /// <summary>
            /// Invalid is never stored in the raw field by this class; it is only derived in
            /// Status.
            /// </summary>
            public enum OperationStatus
            {
                Loading,
                Success,
                Error,
                Invalid,
            }

            sealed class EventListener
            {
                public readonly Action<IReadOnlyFileSystem> onSuccess;
                public readonly Action<Exception> onError;

                public EventListener(Action<IReadOnlyFileSystem> onSuccess, Action<Exception> onError)
                {
                    this.onSuccess = onSuccess;
                    this.onError = onError;
                }
            }
        }
    }
}
