/*
 * Exposes one loaded AssetBundle, held through a reference-counted handle, as a read-only file
 * system. Byte reads map a path to a TextAsset named path + ".bytes", copy its bytes, unload the
 * asset and pass the bytes through an optional modifier. Object reads load the typed asset
 * directly. Every read refuses to work after Dispose, which releases this instance's one reference
 * to the handle. If Dispose is skipped, the finalizer releases that reference instead and logs an
 * error, posting the release to the SynchronizationContext captured in the constructor.
 */
using System;
using System.Threading;
using CyveZo.Common;

using UnityObject = UnityEngine.Object;

namespace CyveZo
{
namespace AssetStorage
{

public sealed class AssetBundleFileSystem : IReadOnlyFileSystem, IDisposable
{
    // Transforms byte content when `GetBytes()` is called.
    public delegate byte[] BytesModifier(byte[] original);

    /// <summary>
    /// This is the context current on the constructing thread. It is null if the instance was
    /// created on a thread without one, in which case the finalizer releases inline.
    /// </summary>
    private readonly SynchronizationContext synchronizationContext;
    private bool disposed;
    private ReferenceCounted<UnityEngine.AssetBundle> assetBundle;
    private readonly BytesModifier bytesModifier;

    public bool IsDisposed => disposed;

    public AssetBundleFileSystem(ReferenceCounted<UnityEngine.AssetBundle> assetBundleHandle, BytesModifier bytesModifier)
    {
        if (assetBundleHandle == null)
        {
            throw new ArgumentNullException(nameof(assetBundleHandle));
        }
        // The context is captured once here because the finalizer later runs on a different
        // thread, where Current would not be this context.
        synchronizationContext = SynchronizationContext.Current;
        disposed = false;
        assetBundle = assetBundleHandle;
        this.bytesModifier = bytesModifier;
    }

    public byte[] GetBytes(string path)
    {
        if (disposed)
        {
            throw new InvalidOperationException("disposed");
        }

        var assetPath = GetTextAssetPath(path);
        var asset = assetBundle.Body.LoadAsset<UnityEngine.TextAsset>(assetPath);
        if (asset == null)
        {
            throw new Exception("failed to load asset at path: " + path);
        }

        var bytes = asset.bytes;
        // The byte array is read before the TextAsset is unloaded, so the caller keeps the data
        // while the asset's memory is freed.
        UnityEngine.Resources.UnloadAsset(asset);

        if (bytesModifier != null)
        {
            // The modifier's return value replaces the bytes entirely. Without a modifier, the
            // TextAsset's bytes are returned as they are.
            bytes = bytesModifier(bytes);
        }
        return bytes;
    }

    public T GetObject<T>(string path) where T : UnityObject
    {
        if (disposed)
        {
            throw new InvalidOperationException("disposed");
        }
        // Unlike byte reads, the object is not unloaded, because the caller receives the live
        // asset.
        var asset = assetBundle.Body.LoadAsset<T>(path);
        if (asset == null)
        {
            throw new Exception("failed to load asset at path: " + path);
        }
        return asset;
    }

    public void GetBytesAsync(string path, Action<byte[]> onComplete, Action<Exception> onError)
    {
        if (disposed)
        {
            onError(new InvalidOperationException("disposed"));
            return;
        }

        var assetPath = GetTextAssetPath(path);
        var req = assetBundle.Body.LoadAssetAsync<UnityEngine.TextAsset>(assetPath);
        if (req == null)
        {
            // A null request is reported through onError synchronously, before GetBytesAsync
            // returns.
            onError(new ArgumentException("path"));
        }
        else
        {
            // Exactly one of onComplete or onError runs once loading completes, covering not done,
            // missing asset, wrong type and success.
            req.completed += (op) =>
            {
                if (!op.isDone)
                {
                    onError(new Exception("Failed to load " + path));
                }
                else
                {
                    if (req.asset == null)
                    {
                        onError(new Exception("Failed to load " + path));
                    }
                    else
                    {
                        var textAsset = req.asset as UnityEngine.TextAsset;
                        if (textAsset == null)
                        {
                            onError(new Exception($"Asset type mismatch. expected: {typeof(UnityEngine.TextAsset)}, actual: {req.asset.GetType()}"));
                        }
                        else
                        {
                            var bytes = textAsset.bytes;
                            UnityEngine.Resources.UnloadAsset(textAsset);

                            if (bytesModifier != null)
                            {
                                bytes = bytesModifier(bytes);
                            }

                            onComplete(bytes);
                        }
                    }
                }
            };
        } 
    }

    public void GetObjectAsync<T>(string path, Action<T> onComplete, Action<Exception> onError) where T : UnityObject
    {
        if (disposed)
        {
            onError(new InvalidOperationException("disposed"));
            return;
        }

        var req = assetBundle.Body.LoadAssetAsync<T>(path);
        if (req == null)
        {
            onError(new ArgumentException("path"));
        }
        else
        {
            req.completed += (op) =>
            {
                if (!op.isDone)
                {
                    onError(new Exception("Failed to load " + path));
                }
                else
                {
                    if (req.asset == null)
                    {
                        onError(new Exception("Failed to load " + path));
                    }
                    else
                    {
                        // The as-cast yields null when the loaded asset is of a different type,
                        // which is reported as a type mismatch rather than as a missing asset.
                        var asset = req.asset as T;
                        if (asset == null)
                        {
                            onError(new Exception($"Asset type mismatch. expected: {typeof(T)}, actual: {req.asset.GetType()}"));
                        }
                        else
                        {
                            onComplete(asset);
                        }
                    }
                }
            };
        } 
    }

    private static string GetTextAssetPath(string path)
    {
        // For example, "texts/intro" maps to the bundle asset "texts/intro.bytes".
        return path + ".bytes";
    }

    #region Dispose

    // Call to free assetBundle.
    public void Dispose()
    {
        // A second Dispose only logs and does not decrement again, so Dispose releases the
        // reference at most once per instance.
        if (disposed)
        {
            UnityEngine.Debug.LogException(new InvalidOperationException(
                $"{nameof(AssetBundleFileSystem)}.Dispose() is called twice"));
        }
        else
        {
            DecrementAssetBundleReferenceCount(assetBundle);
            disposed = true;
            // Suppressing finalization stops the finalizer from releasing the same reference a
            // second time.
            GC.SuppressFinalize(this);
        }
    }

    ~AssetBundleFileSystem()
    {
        // Finalizers run on the GC thread, so the release is posted to the captured context, with
        // an error logged for the missing Dispose. Without a captured context it runs here.
        if (assetBundle == null)
        {
            // The field is null only when the constructor threw on a null handle before assigning
            // it, so there is nothing to release.
            return;
        }
        if (synchronizationContext == null)
        {
            DecrementAssetBundleReferenceCountWithErrorReporting(assetBundle);
            return;
        }
        // Post expects a SendOrPostCallback taking an object, so the handle travels as the state
        // argument. This is why the reporting method's parameter is typed object.
        synchronizationContext.Post(
            DecrementAssetBundleReferenceCountWithErrorReporting,
            assetBundle);
    }

    private static void DecrementAssetBundleReferenceCountWithErrorReporting(object assetBundle)
    {
        UnityEngine.Debug.LogException(new InvalidOperationException(
            $"{nameof(AssetBundleFileSystem)} is not disposed"));
        DecrementAssetBundleReferenceCount((ReferenceCounted<UnityEngine.AssetBundle>)assetBundle);
    }

    private static void DecrementAssetBundleReferenceCount(ReferenceCounted<UnityEngine.AssetBundle> assetBundle)
    {
        try
        {
            // Exceptions are caught and logged so a failed release never escapes Dispose or the
            // finalizer.
            assetBundle.DecrementReferenceCount();
        }
        catch (Exception error)
        {
            UnityEngine.Debug.LogException(error);
        }
    }
    #endregion
}

}

}
