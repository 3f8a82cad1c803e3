/*
 * Downloads asset bundles over HTTP into a per-group cache directory and loads them with Unity's
 * asynchronous bundle loader, reusing a cached file when one matches the name, hash and crc. Cache
 * files live at root/CyveZoAB/cacheGroupId/name/hash_crc.bundle, where root is persistent data for
 * Persistent and the temporary cache for Session and Temporary. Load tries the cached file first,
 * and if that file is missing or fails to load it falls back to DownloadAndLoadAssetBundle, which
 * wipes the bundle's directory, streams the response to the file and then loads it. Argument
 * errors throw synchronously, while download and load outcomes arrive only through the callbacks.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.Linq;
using System.IO;
using System.IO.Compression;
using CyveZo.Common;

using VoidAction = System.Action;

using AssetBundle = UnityEngine.AssetBundle;

namespace CyveZo
{

namespace AssetStorage
{

public sealed class AssetBundleDownloader
{
    /// <summary>
    /// The group id becomes a directory name, so it must pass the same name check as bundle names.
    /// </summary>
    public AssetBundleDownloader(CacheType cacheType, string cacheGroupId)
    {
        if (!IsValidName(cacheGroupId))
        {
            throw new ArgumentException($"cacheGroupId is not valid ({cacheGroupId})");
        }
        this.cacheType = cacheType;
        this.cacheGroupId = cacheGroupId;
    }

    // Deletes cache.
    //
    // Throws an exception when the call fails.
    public void Clear()
    {
        // Recursively removes the whole group directory with every bundle version in it. If
        // nothing has been cached yet, the directory does not exist and Directory.Delete throws.
        var dirPath = GetRootCacheDirPath(cacheType, cacheGroupId);
        Directory.Delete(dirPath, true);
    }

    // Deletes cache of specific AssetBundle.
    //
    // Throws an exception when the call fails.
    public void DeleteAssetBundle(string name)
    {
        // The name check keeps the path from leaving the group directory, for example through a
        // separator or "..".
        if (!IsValidName(name))
        {
            throw new ArgumentException($"name is not valid ({name})");
        }

        var dirPath = GetBundleCacheDirPath(cacheType, cacheGroupId, name);
        Directory.Delete(dirPath, true);
    }

    // Deletes outdated AssetBundle caches.
    //
    // Throws an exception when the call fails.
    public void DeleteAssetBundlesExcept(
        System.Collections.Generic.IEnumerable<string> keepAssetBundleNames)
    {
        if (keepAssetBundleNames == null)
        {
            throw new ArgumentNullException(nameof(keepAssetBundleNames));
        }
        foreach (var name in keepAssetBundleNames)
        {
            if (!IsValidName(name))
            {
                throw new ArgumentException($"name in keepAssetBundleNames is not valid ({name})");
            }
        }

        // The sequence is enumerated twice, once to validate and once to fill the set, so a lazily
        // produced sequence must yield the same names both times.
        var hashSet = new System.Collections.Generic.HashSet<string>(keepAssetBundleNames);

        var dirPath = GetRootCacheDirPath(cacheType, cacheGroupId);
        // Each subdirectory is one bundle's cache, named after the bundle. Any directory whose
        // name is not in the keep set is removed with all of its versions. The match is an exact
        // string comparison, and files lying directly in the root are left alone.
        foreach (var bundleChachePath in Directory.GetDirectories(dirPath))
        {
            var bundleCacheDirName = Path.GetFileName(bundleChachePath);
            if (!hashSet.Contains(bundleCacheDirName))
            {
                Directory.Delete(bundleChachePath, true);
            }
        }
    }

    /// <summary>
    /// This only tests whether the file for this exact hash and crc exists. A file that is present
    /// but would fail to load still counts as cached.
    /// </summary>
    public bool CheckIsCached(Uri uri, string name, Hash128 hash, uint crc)
    {
        var cacheFilePath = GetCacheFilePath(cacheType, cacheGroupId, name, hash, crc);
        return File.Exists(cacheFilePath);
    }

    // Loads or downloads an AssetBundle and loads it.
    //
    // :args:
    //  - `uri`: Network URI.
    //  - `name`: Name of AssetBundle.
    //  - `hash`, `crc`: Used for determining whether cache should be used or not.
    //
    // :raises ArgumentNullException: When onSuccess ot onError is null.
    public void Load(
        Uri uri, string name, Hash128 hash, uint crc, int? timeoutMilliseconds,
        Action<AssetBundle> onSuccess, Action<Exception> onError)
    {
        if (uri == null)
        {
            throw new ArgumentNullException(nameof(uri));
        }
        if (!IsValidName(name))
        {
            throw new ArgumentException($"name is not valid ({name})");
        }
        if (onSuccess == null)
        {
            throw new ArgumentNullException(nameof(onSuccess));
        }
        if (onError == null)
        {
            throw new ArgumentNullException(nameof(onError));
        }

        // Hash and crc are part of the file name, so a new bundle version maps to a new file
        // inside the same bundle directory.
        var cacheFilePath = GetCacheFilePath(cacheType, cacheGroupId, name, hash, crc);
        if (File.Exists(cacheFilePath))
        {
            // If loading the cached file fails, LoadAssetBundleFromFile has already deleted it,
            // and a single download-and-load attempt follows. Only a failure in that second
            // attempt reaches onError.
            LoadAssetBundleFromFile(
                cacheFilePath, crc, onSuccess,
                e =>
                {
                    Debug.Log($"Failed to load from cache: {e}, download and retry");
                    DownloadAndLoadAssetBundle(uri, crc, cacheType, cacheFilePath, timeoutMilliseconds, onSuccess, onError);
                });
        }
        else
        {
            DownloadAndLoadAssetBundle(uri, crc, cacheType, cacheFilePath, timeoutMilliseconds, onSuccess, onError);
        }
    }

    #region Private

    /// <summary>
    /// Names may not contain tab, CR, LF, either slash, colon, wildcard characters, quotes or
    /// space. This keeps a name to a single safe path segment.
    /// </summary>
    private static readonly char[] forbiddenChars = "\t\r\n\\/:*?\"' ".ToCharArray();

    private readonly CacheType cacheType;
    private readonly string cacheGroupId;

    /// <summary>
    /// Examples: "ui_main" passes, "a/b" fails on the slash, ".." fails the all-dots check, and
    /// "..a" passes. Null and empty names fail.
    /// </summary>
    private static bool IsValidName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }
        if (name.Any(ch => forbiddenChars.Contains(ch)))
        {
            return false;
        }
        // Names made only of dots would resolve to the current or parent directory.
        if (name.All(ch => ch == '.'))
        {
            return false;
        }

        return true;
    }

    private static string PersistentPath => Application.persistentDataPath;
    private static string TemporaryPath => Application.temporaryCachePath;

    /// <summary>
    /// A fixed directory segment placed between the platform root and the group id.
    /// </summary>
    private const string loaderDir = "CyveZoAB";

    private static void EnsureDirectoryForFilePath(string filePath)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
    }

    private static void DeleteFileAndForgetError(string filePath)
    {
        try
        {
            File.Delete(filePath);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// This deletes the file's parent directory, which is the bundle directory holding every
    /// hash/crc version of that bundle, not just the one file.
    /// </summary>
    private static void CleanUpDirectoryForAssetBundleAndForgetError(string filePath)
    {
        try
        {
            var dirPath = Path.GetDirectoryName(filePath);
            if (Directory.Exists(dirPath))
            {
                Directory.Delete(dirPath, true);
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    private static string GetRootCacheDirPath(CacheType cacheType, string cacheGroupId)
    {
        switch (cacheType)
        {
            // Session and Temporary share the temporary cache location. They differ only in that
            // Session files are deleted after a successful load.
            case CacheType.Session:
            case CacheType.Temporary:
                var temporaryPath = TemporaryPath;
                return PortablePath.Combine(temporaryPath, loaderDir, cacheGroupId);

            case CacheType.Persistent:
                var persistentPath = PersistentPath;
                return PortablePath.Combine(persistentPath, loaderDir, cacheGroupId);

            default:
                throw new InvalidOperationException($"Unknown CacheType: {cacheType}");
        }
    }

    private static string GetBundleCacheDirPath(CacheType cacheType, string cacheGroupId, string name)
    {
        return PortablePath.Combine(
            GetRootCacheDirPath(cacheType, cacheGroupId), name);
    }

    private static string GetCacheFilePath(CacheType cacheType, string cacheGroupId, string name, Hash128 hash, uint crc)
    {
        return PortablePath.Combine(
            GetBundleCacheDirPath(cacheType, cacheGroupId, name),
            $"{hash}_{crc.ToString("x8")}.bundle");
    }

    private static void DownloadAndLoadAssetBundle(
        Uri uri, uint crc, CacheType cacheType,
        string cacheFilePath,
        int? timeoutMilliseconds,
        Action<AssetBundle> onSuccess, Action<Exception> onError)
    {
        // Clearing the bundle directory first removes older hash/crc versions, so at most one
        // version per bundle stays on disk. Errors here are only logged, so the download still
        // proceeds.
        CleanUpDirectoryForAssetBundleAndForgetError(cacheFilePath);
        DownloadToFile(uri, cacheFilePath, timeoutMilliseconds, () =>
        {
            LoadAssetBundleFromFile(
                cacheFilePath,
                crc,
                assetBundle =>
                {
                    // Delete the downloaded file when the cache feature is disabled.
                    if (cacheType == CacheType.Session)
                    {
                        DeleteFileAndForgetError(cacheFilePath);
                    }
                    onSuccess(assetBundle);
                },
                e =>
                {
                    // The file is deleted again on load failure. File.Delete on a file that is
                    // already gone does not throw.
                    DeleteFileAndForgetError(cacheFilePath);
                    onError(e);
                });
        }, onError);
    }

    private static void DownloadToFile(Uri uri, string path, int? timeoutMilliseconds, VoidAction onSuccess, Action<Exception> onError)
    {
        try
        {
            // Failures before the request is sent call onError synchronously, so the callback can
            // run before DownloadToFile returns.
            EnsureDirectoryForFilePath(path);
        }
        catch (Exception error)
        {
            onError(error);
            return;
        }

        UnityWebRequest uwr = UnityWebRequest.Get(uri);
        if (uwr == null)
        {
            onError(new InvalidOperationException("UnityWebRequest.Get() returned null"));
            return;
        }

        try
        {
            // DownloadHandlerFile writes the response body straight to the cache path instead of
            // holding it in memory.
            uwr.downloadHandler = new DownloadHandlerFile(path);
        }
        catch (Exception error)
        {
            onError(error);
            return;
        }

        if (timeoutMilliseconds.HasValue)
        {
            // UnityWebRequest.timeout is in whole seconds, so milliseconds are rounded up with a
            // floor of 1. For example, 1500 ms gives 2 s, 200 ms gives 1 s, and 0 or a negative
            // value also gives 1 s, never 0.
            uwr.timeout = Mathf.Max(1, Mathf.CeilToInt(timeoutMilliseconds.Value / 1000f));
        }
        else
        {
            uwr.timeout = 0; // no timeout
        }

        UnityWebRequestAsyncOperation asyncOperation;
        try
        {
            asyncOperation = uwr.SendWebRequest();
        }
        catch (Exception error)
        {
            Debug.LogException(error);
            onError(error);
            return;
        }
        // Every branch disposes uwr before invoking a callback, and exactly one of onSuccess or
        // onError runs per request.
        asyncOperation.completed += (op) =>
        {
            switch (uwr.result)
            {
                case UnityWebRequest.Result.ConnectionError:
                    uwr.Dispose();
                    onError(new Exception($"Network Error: {uri}"));
                    break;
                case UnityWebRequest.Result.ProtocolError:
                    uwr.Dispose();
                    onError(new Exception($"HTTP Error: {uri}"));
                    break;
                case UnityWebRequest.Result.DataProcessingError:
                    uwr.Dispose();
                    onError(new Exception($"Data Processing Error: {uri}"));
                    break;
                case UnityWebRequest.Result.Success:
                    // A Success result whose handler has not finished is still reported as an
                    // error.
                    if (uwr.downloadHandler.isDone)
                    {
                        uwr.Dispose();
                        onSuccess();
                    }
                    else
                    {
                        uwr.Dispose();
                        onError(new Exception("downloadHandler not done"));
                    }
                    break;
                default:
                    {
                        // The result name is read before Dispose so it can still be put into the
                        // message.
                        var typeName = uwr.result.ToString();
                        uwr.Dispose();
                        onError(new Exception($"{typeName} Error: {uri}"));
                    }
                    break;
            }
        };
    }

    private static void LoadAssetBundleFromFile(string filePath, uint crc, Action<AssetBundle> onSuccess, Action<Exception> onError)
    {
        // The crc is handed to Unity's loader, which checks it against the file's content.
        AssetBundleCreateRequest req = AssetBundle.LoadFromFileAsync(filePath, crc);
        req.completed += (op) =>
        {
            var assetBundle = req.assetBundle;
            // On failure the file is deleted, so a corrupt cached copy is not picked up again by
            // the next Load.
            if (!req.isDone || assetBundle == null)
            {
                DeleteFileAndForgetError(filePath);
                onError(new Exception($"Failed to load AssetBundle: (path = {filePath}, crc = {crc})"));
            }
            else
            {
                onSuccess(assetBundle);
            }
        };
    }
    #endregion
}

}

}
