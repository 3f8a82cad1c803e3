/*
 * Bundles the asset storage and the async request option that restorable objects receive whenever
 * they are restored, freed or cleaned up.
 */
using CyveZo.AssetStorage;

namespace CyveZo.Restorable
{
    public sealed class RestorationInfo
    {
        public IAssetStorage AssetStorage { get; }

        public AsyncResourceRequestOption AsyncResourceRequestOption { get; }

        public RestorationInfo(IAssetStorage assetStorage, AsyncResourceRequestOption asyncResourceRequestOption)
        {
            AssetStorage = assetStorage;

            AsyncResourceRequestOption = asyncResourceRequestOption;
        }
    }
}
