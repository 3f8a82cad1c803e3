using System.IO;
using CyveZo.AssetStorage;

namespace VRoidStudio.Application.AssetStorage
{
    /// <summary>
    /// Opens the application's asset storage from the two catalogs in the streaming assets folder.
    /// </summary>
    internal static class Defaults
    {
        public const string AssetCatalogFileName = "vroid_asset_catalog.json";
        public const string BundleCatalogFileName = "vroid_bundle_catalog.json";
        public const string EagerBundleMethod = "CyveZoEagerBundleLoader";
        public const string LazyBundleMethod = "CyveZoLazyBundleLoader";

        /// <summary>
        /// Throws when a catalog file is missing; bundles are opened through the loader method
        /// that each bundle catalog entry names.
        /// </summary>
        public static BundleAssetStorage CreateBundleAssetStorage()
        {
            var root = UnityEngine.Application.streamingAssetsPath;
            var assetCatalog = EditableAssetCatalog.FromJson(File.ReadAllText(Path.Combine(root, AssetCatalogFileName)));
            var bundleCatalog = EditableBundleCatalog.FromJson(File.ReadAllText(Path.Combine(root, BundleCatalogFileName)));

            var loader = new GenericBundleLoader();
            loader.AddMethod(EagerBundleMethod, new LocalAssetBundleBundleLoader(root, Settings.GetDefault().assetBundleBytesModifier));
            loader.AddMethod(LazyBundleMethod, new LocalAssetBundleBundleLoader(root, Settings.GetDefault().assetBundleBytesModifier));

            return new BundleAssetStorage(assetCatalog, new ReadOnlyBundleManager(bundleCatalog, loader));
        }
    }
}
