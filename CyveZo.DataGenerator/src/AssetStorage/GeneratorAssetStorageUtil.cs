/*
 * Loads the two JSON catalogs kept under fixed file names in a storage directory, builds a
 * GeneratorAssetStorage over them, and writes them back. The With overloads open the storage, run
 * the caller's code, and save both catalogs in a finally block, so catalog changes are written
 * even when that code throws. Only the catalogs are saved here; bundle contents are written
 * through the bundle manager, for example by DataWriter.Commit.
 */
using System;
using System.IO;
using CyveZo.Common;
using CyveZo.AssetStorage;


namespace CyveZo.DataGenerator.AssetStorage
{
    public static class GeneratorAssetStorageUtil
    {
        /// <summary>
        /// Both catalog files must already exist for Open, since File.ReadAllText throws on a
        /// missing file.
        /// </summary>
        private static string GetVRoidAssetCatalogPath(string storageDirectory)
        {
            return PortablePath.Combine(
                storageDirectory,
                @"vroid_asset_catalog.json"
            );
        }
        private static string GetVRoidBundleCatalogPath(string storageDirectory)
        {
            return PortablePath.Combine(
                storageDirectory,
                @"vroid_bundle_catalog.json"
            );
        }

        /// <summary>
        /// The asset catalog is read before the bundle catalog; a failure on either propagates and
        /// no storage is built.
        /// </summary>
        private static (EditableAssetCatalog, EditableBundleCatalog) LoadCatalogs(string storageDirectory)
        {
            var assetCatalog = EditableAssetCatalog.FromJson(
                File.ReadAllText(
                    GetVRoidAssetCatalogPath(storageDirectory)
                )
            );
            var bundleCatalog = EditableBundleCatalog.FromJson(
                File.ReadAllText(
                    GetVRoidBundleCatalogPath(storageDirectory)
                )
            );
            return (assetCatalog, bundleCatalog);
        }

        /// <summary>
        /// Both files are overwritten with pretty-printed UTF-8 JSON, asset catalog first, so a
        /// failure on the second write leaves the first already updated.
        /// </summary>
        private static void SaveCatalogs(string storageDirectory, EditableAssetCatalog assetCatalog, EditableBundleCatalog bundleCatalog)
        {
            File.WriteAllBytes(
                GetVRoidAssetCatalogPath(storageDirectory),
                assetCatalog.ToJsonUTF8Bytes(true)
            );
            File.WriteAllBytes(
                GetVRoidBundleCatalogPath(storageDirectory),
                bundleCatalog.ToJsonUTF8Bytes(true)
            );
        }

        /// <summary>
        /// BundleCatalog と AssetCatalog を読み込んだ GeneratorAssetStorage を返す。
        ///
        /// 事前条件:
        /// なし
        ///
        /// 事後条件:
        /// なし
        /// </summary>
        /// <param name="storageDirectory"></param>
        /// <param name="invokeCallbackImmediately"></param>
        /// <returns></returns>
        public static GeneratorAssetStorage Open(string storageDirectory, bool invokeCallbackImmediately = true)
        {
            var (assetCatalog, bundleCatalog) = LoadCatalogs(storageDirectory);
            // The bundle manager gets the loaded bundle catalog and the same directory; no
            // inherited storage is passed, so reads have no fallback.
            var assetStorage = new GeneratorAssetStorage(
                assetCatalog,
                new GeneratorBundleManager(bundleCatalog, storageDirectory, invokeCallbackImmediately, false),
                storageDirectory
            );
            return assetStorage;
        }

        public static void SaveCatalogs(string storageDirectory, GeneratorAssetStorage storage)
        {
            // storage.BundleCatalog reads through to the bundle manager, so bundles registered
            // during the session are saved too.
            SaveCatalogs(storageDirectory, storage.AssetCatalog, storage.BundleCatalog);
        }

        /// <summary>
        /// 渡した storageDirectory を読み込み、
        /// storage の参照を action へ渡して呼び出し、
        /// 実行を終了して、 storage の最終状態を保存する。
        ///
        /// 事前条件:
        /// なし
        ///
        /// 事後条件:
        /// なし
        ///
        /// </summary>
        /// <param name="storageDirectory"></param>
        /// <param name="action"></param>
        public static void With(string storageDirectory, Action<GeneratorAssetStorage> action)
        {
            // Always opens with invokeCallbackImmediately set to true, whatever Open's default is.
            var assetStorage = Open(storageDirectory, invokeCallbackImmediately: true);
            try
            {
                action(assetStorage);
            }
            finally
            {
                // Runs after the action returns or throws; if saving also throws, that exception
                // replaces the action's.
                SaveCatalogs(storageDirectory, assetStorage);
            }
        }

        /// <summary>
        /// 渡した storageDirectory を読み込み、
        /// storage の参照を func へ渡して呼び出し、
        /// 実行を終了して、 storage の最終状態を保存し、
        /// R を返す。
        ///
        /// 事前条件:
        /// なし
        ///
        /// 事後条件:
        /// なし
        ///
        /// </summary>
        /// <param name="storageDirectory"></param>
        /// <param name="func"></param>
        public static R With<R>(string storageDirectory, Func<GeneratorAssetStorage, R> func)
        {
            var assetStorage = Open(storageDirectory, invokeCallbackImmediately: true);
            try
            {
                // The result is computed before the finally block saves the catalogs, and is
                // returned only if saving succeeds.
                return func(assetStorage);
            }
            finally
            {
                SaveCatalogs(storageDirectory, assetStorage);
            }
        }
    }
}
