/*
 * Reads files out of a reference-counted AssetBundle through the IReadOnlyFileSystem contract,
 * either as raw text bytes or as Unity objects. Byte reads load the path as a TextAsset and pass
 * its bytes through the BytesModifier's FromRaw function before returning them, so callers receive
 * transformed content. Settings wires that function to decryption. Every read first checks
 * disposal, then unwraps the shared bundle handle. Disposing this object disposes that handle, and
 * IsDisposed reports the handle's state.
 */
using System;
using System.Threading;
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.AssetStorage
{
    public sealed partial class AssetBundleFileSystem
        : IReadOnlyFileSystem
    {
        /// <summary>
        /// Holds the transform applied to each TextAsset's raw bytes before they leave the
        /// byte-reading methods; it is set once, in the constructor.
        /// </summary>
        public sealed class BytesModifier
        {
            public BytesModifier(Func<byte[], byte[]> fromRaw)
            {
                FromRaw = fromRaw;
            }

            public Func<byte[], byte[]> FromRaw { get; private set; }
        }

        public AssetBundleFileSystem(ReferenceCounted<AssetBundle> assetBundleHandle, BytesModifier bytesModifier)
        {
            if (assetBundleHandle == null)
            {
                throw new ArgumentNullException("assetBundleHandle");
            }

            this.assetBundleHandle = assetBundleHandle;
            this.bytesModifier = bytesModifier;
        }

        public byte[] GetBytes(string path)
        {
            ThrowIfDisposed();

            var assetBundle = assetBundleHandle.Unwrap();
            // LoadAsset returns null for a path it cannot find or a wrong type, in which case
            // reading .bytes throws a NullReferenceException rather than a descriptive error.
            return bytesModifier.FromRaw(assetBundle.LoadAsset<TextAsset>(path).bytes);
        }

        public T GetObject<T>(string path) where T : UnityEngine.Object
        {
            ThrowIfDisposed();

            var assetBundle = assetBundleHandle.Unwrap();
            return assetBundle.LoadAsset<T>(path);
        }

        public void GetBytesAsync(string path, Action<byte[]> onComplete, Action<Exception> onError)
        {
            ThrowIfDisposed();

            var assetBundle = assetBundleHandle.Unwrap();
            var request = assetBundle.LoadAssetAsync<TextAsset>(path);
            // Results are never delivered inside Unity's completed callback: each outcome is
            // posted to the SynchronizationContext that is current at completion, so onComplete or
            // onError runs on a later pass of that context. The isDone message reports whether the
            // operation handed to the callback is the same object as the request.
            request.completed += operation =>
            {
                if (!request.isDone)
                {
                    SynchronizationContext.Current.Post(state =>
                    {
                        onError.Invoke(new Exception(object.ReferenceEquals(operation, request) ? "!isDone" : "another operation is called"));
                    }, null);
                    return;
                }

                if (request.asset == null)
                {
                    SynchronizationContext.Current.Post(state =>
                    {
                        onError.Invoke(new Exception("loaded asset is null"));
                    }, null);
                    return;
                }

                // The transform runs here, at completion, so the posted callback only receives
                // finished bytes.
                var bytes = bytesModifier.FromRaw((request.asset as TextAsset).bytes);

                SynchronizationContext.Current.Post(state =>
                {
                    onComplete.Invoke(bytes);
                }, null);
            };
        }

        public void GetObjectAsync<T>(string path, Action<T> onComplete, Action<Exception> onError) where T : UnityEngine.Object
        {
            ThrowIfDisposed();

            var assetBundle = assetBundleHandle.Unwrap();
            var request = assetBundle.LoadAssetAsync<T>(path);
            // Same completion flow as GetBytesAsync, but without a byte transform; the loaded
            // asset is cast with as, so a loaded object that is not a T would reach onComplete as
            // null.
            request.completed += operation =>
            {
                if (!request.isDone)
                {
                    SynchronizationContext.Current.Post(state =>
                    {
                        onError.Invoke(new Exception(object.ReferenceEquals(operation, request) ? "!isDone" : "another operation is called"));
                    }, null);
                    return;
                }

                if (request.asset == null)
                {
                    SynchronizationContext.Current.Post(state =>
                    {
                        onError.Invoke(new Exception("loaded asset is null"));
                    }, null);
                    return;
                }

                var asset = request.asset as T;

                SynchronizationContext.Current.Post(state =>
                {
                    onComplete.Invoke(asset);
                }, null);
            };
        }

        public bool IsDisposed
        {
            get { return assetBundleHandle.IsDisposed; }
        }

        /// <summary>
        /// Disposes the shared handle, not the AssetBundle directly.
        /// </summary>
        public void Dispose()
        {
            assetBundleHandle.Dispose();
        }

        private readonly ReferenceCounted<AssetBundle> assetBundleHandle;
        private readonly BytesModifier bytesModifier;
    }
}
