/*
 * Stores generator output as named bundles, either as files under one directory per bundle or as
 * byte arrays held in memory, and exposes them through read-only and writable file-system objects.
 * A caller opens a WritableFileSystem, puts bytes into it and disposes it. Disposal measures the
 * bundle's total size and records it in the shared catalog as an eager entry, and only bundles in
 * the catalog can be opened for reading. Reads go through BundleFileSystem, which serves bytes
 * only, and every asynchronous result is delivered through Invoke, either at once or posted to the
 * caller's SynchronizationContext. Clearing a bundle removes both its catalog entry and its stored
 * data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CyveZo.AssetStorage;

namespace CyveZo.DataGenerator.AssetStorage
{
    /// <summary>
    /// Writes and reads the generator's bundles: one directory per bundle under basePath, or a
    /// dictionary when inMemory. A written bundle is registered in the bundle catalog as eager.
    /// </summary>
    public sealed class GeneratorBundleManager
    {
        /// <summary>
        /// Loader name stored in every eager catalog entry that Register writes.
        /// </summary>
        private const string EagerMethod = "CyveZoEagerBundleLoader";

        private readonly string _basePath;
        private readonly bool _invokeCallbackImmediately;
        private readonly bool _inMemory;
        /// <summary>
        /// Maps a bundle name to its relative paths and their bytes. It is filled only when
        /// _inMemory is set. A bundle's inner dictionary must exist before WriteBytes runs, and
        /// OpenWritable creates it.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, byte[]>> _memoryBundles = new Dictionary<string, Dictionary<string, byte[]>>();

        public EditableBundleCatalog BundleCatalog { get; }

        public GeneratorBundleManager(EditableBundleCatalog bundleCatalog, string basePath, bool invokeCallbackImmediately, bool inMemory)
        {
            BundleCatalog = bundleCatalog ?? throw new ArgumentNullException(nameof(bundleCatalog));
            // Used only to build on-disk paths, so it is not checked here and goes unused in
            // memory mode.
            _basePath = basePath;
            _invokeCallbackImmediately = invokeCallbackImmediately;
            _inMemory = inMemory;
        }

        private string GetBundleDirectory(string bundle)
        {
            return Path.Combine(_basePath, bundle);
        }

        public IReadOnlyFileSystem OpenReadOnly(string bundle)
        {
            BundleNameUtil.CheckBundleName(bundle);
            // A bundle becomes readable only once it is in the catalog, so bytes put through a
            // writer that was never disposed cannot be opened here.
            if (!BundleCatalog.Contains(bundle))
            {
                throw new Exception("Unknown bundle: " + bundle);
            }
            return new BundleFileSystem(this, bundle);
        }

        public void OpenReadOnlyAsync(string bundle, AsyncResourceRequestOption option, Action<IReadOnlyFileSystem> onSuccess, Action<Exception> onError)
        {
            IReadOnlyFileSystem fs;
            try
            {
                // Any failure from the name check or the catalog lookup goes to onError instead of
                // being thrown.
                fs = OpenReadOnly(bundle);
            }
            catch (Exception e)
            {
                Invoke(() => onError(e));
                return;
            }
            // The success callback runs outside the try, so an exception it throws is not passed
            // to onError; with immediate invocation that exception reaches this method's caller.
            Invoke(() => onSuccess(fs));
        }

        public WritableFileSystem OpenWritable(string bundle)
        {
            BundleNameUtil.CheckBundleName(bundle);
            if (_inMemory)
            {
                // Reopening an existing bundle keeps its files, so a second writer adds to or
                // overwrites them rather than starting empty.
                if (!_memoryBundles.ContainsKey(bundle))
                {
                    _memoryBundles.Add(bundle, new Dictionary<string, byte[]>());
                }
            }
            else
            {
                // CreateDirectory does nothing if the directory already exists, so earlier files
                // on disk also survive a reopen.
                Directory.CreateDirectory(GetBundleDirectory(bundle));
            }
            return new WritableFileSystem(this, bundle);
        }

        public void ClearBundle(string bundle)
        {
            BundleNameUtil.CheckBundleName(bundle);
            // A name that is not in the catalog is still cleared from storage, and a bundle that
            // is absent everywhere leaves nothing changed.
            if (BundleCatalog.Contains(bundle))
            {
                if (BundleCatalog.IsEager(bundle)) BundleCatalog.RemoveEager(bundle);
                else BundleCatalog.RemoveLazy(bundle);
            }
            if (_inMemory)
            {
                _memoryBundles.Remove(bundle);
            }
            else if (Directory.Exists(GetBundleDirectory(bundle)))
            {
                Directory.Delete(GetBundleDirectory(bundle), true);
            }
        }

        public void Clear()
        {
            // Collects every bundle known to either catalog list or to the memory store, without
            // duplicates. ToArray fixes the list first because ClearBundle removes entries from
            // the very collections being enumerated.
            foreach (var bundle in BundleCatalog.EagerEntries.Select(entry => entry.address.bundle)
                .Concat(BundleCatalog.LazyEntries.Select(entry => entry.address.bundle))
                .Concat(_memoryBundles.Keys).Distinct().ToArray())
            {
                ClearBundle(bundle);
            }
            // Empties whatever the catalog still holds after the per-bundle removals.
            BundleCatalog.Clear();
        }

        private byte[] ReadBytes(string bundle, string path)
        {
            if (_inMemory)
            {
                if (_memoryBundles.TryGetValue(bundle, out var files) && files.TryGetValue(path, out var bytes))
                {
                    return bytes;
                }
                // The message is "bundle/path", e.g. "meshes/body.bin" for bundle "meshes" and
                // path "body.bin".
                throw new FileNotFoundException($"{bundle}/{path}");
            }
            // A missing file on disk surfaces as the exception File.ReadAllBytes throws, such as
            // FileNotFoundException or DirectoryNotFoundException.
            return File.ReadAllBytes(Path.Combine(GetBundleDirectory(bundle), path));
        }

        private void WriteBytes(string bundle, string path, byte[] bytes)
        {
            if (_inMemory)
            {
                // Replaces any bytes already stored under the same path.
                _memoryBundles[bundle][path] = bytes;
                return;
            }
            var filePath = Path.Combine(GetBundleDirectory(bundle), path);
            // Paths may contain subfolders, e.g. "lod0/mesh.bin"; those folders are created before
            // writing, and an existing file is overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllBytes(filePath, bytes);
        }

        private void Register(string bundle)
        {
            // The size is the sum of all stored file lengths, so two files of 100 and 250 bytes
            // register as 350. On disk, every file below the bundle directory counts, including
            // nested ones.
            var size = _inMemory
                ? _memoryBundles[bundle].Values.Sum(bytes => (long)bytes.Length)
                : new DirectoryInfo(GetBundleDirectory(bundle)).EnumerateFiles("*", SearchOption.AllDirectories).Sum(file => file.Length);
            // Each writer disposal registers the bundle again with the freshly measured size.
            BundleCatalog.AddOrUpdateEager(new EditableBundleCatalog.EagerEntry(
                EagerMethod, new EditableBundleCatalog.Address(bundle, null), (ulong)size));
        }

        private void Invoke(Action action)
        {
            // With immediate invocation the callback runs on the current thread before the calling
            // method returns.
            if (_invokeCallbackImmediately)
            {
                action();
                return;
            }
            // Otherwise the callback runs later on the caller's context.
            // SynchronizationContext.Current must therefore be set on the calling thread, or this
            // line fails.
            SynchronizationContext.Current.Post(state => action(), null);
        }

        /// <summary>
        /// Writes into one bundle; the bundle is registered in the catalog on Dispose.
        /// </summary>
        public sealed class WritableFileSystem : IDisposable
        {
            private readonly GeneratorBundleManager _manager;
            private readonly string _bundle;
            /// <summary>
            /// Set on the first Dispose; it blocks further writes and turns later Dispose calls
            /// into no-ops.
            /// </summary>
            private bool _disposed;

            internal WritableFileSystem(GeneratorBundleManager manager, string bundle)
            {
                _manager = manager;
                _bundle = bundle;
            }

            public void PutBytes(string path, byte[] bytes)
            {
                if (_disposed)
                {
                    throw new InvalidOperationException("disposed");
                }
                _manager.WriteBytes(_bundle, path, bytes);
            }

            public void Dispose()
            {
                if (_disposed) return;
                // The flag is set before Register runs, so if registration throws, a second
                // Dispose will not retry it.
                _disposed = true;
                _manager.Register(_bundle);
            }
        }

        private sealed class BundleFileSystem : IReadOnlyFileSystem
        {
            private readonly GeneratorBundleManager _manager;
            private readonly string _bundle;

            /// <summary>
            /// Dispose only sets this flag; nothing is released, and the flag makes GetBytes throw.
            /// </summary>
            public bool IsDisposed { get; private set; }

            public BundleFileSystem(GeneratorBundleManager manager, string bundle)
            {
                _manager = manager;
                _bundle = bundle;
            }

            public byte[] GetBytes(string path)
            {
                if (IsDisposed)
                {
                    throw new InvalidOperationException("disposed");
                }
                return _manager.ReadBytes(_bundle, path);
            }

            public T GetObject<T>(string path) where T : UnityEngine.Object
            {
                // Always throws, because the store holds raw bytes rather than Unity objects.
                throw new NotSupportedException("Generator bundles hold bytes only: " + path);
            }

            public void GetBytesAsync(string path, Action<byte[]> onComplete, Action<Exception> onError)
            {
                byte[] bytes;
                try
                {
                    // The read itself is synchronous; only the delivery of the result goes through
                    // Invoke.
                    bytes = GetBytes(path);
                }
                catch (Exception e)
                {
                    _manager.Invoke(() => onError(e));
                    return;
                }
                _manager.Invoke(() => onComplete(bytes));
            }

            public void GetObjectAsync<T>(string path, Action<T> onComplete, Action<Exception> onError) where T : UnityEngine.Object
            {
                // Always fails, reporting through the error callback rather than throwing, the
                // same way GetBytesAsync reports errors.
                _manager.Invoke(() => onError(new NotSupportedException("Generator bundles hold bytes only: " + path)));
            }

            public void Dispose()
            {
                IsDisposed = true;
            }
        }
    }
}
