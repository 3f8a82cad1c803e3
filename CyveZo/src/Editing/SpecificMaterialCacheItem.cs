/*
 * Specific cache item for a material, with a string id, a material asset and a MaterialId graph
 * id, all passed straight to the base constructor.
 */
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;
using Material = CyveZo.Common.AssetTypes.Material;

namespace CyveZo.Editing
{
    public sealed class SpecificMaterialCacheItem : SpecificCacheItemWithAsset<
        string,
        Material,
        MaterialId
        >
    {
        public SpecificMaterialCacheItem(string specificId, Material asset, MaterialId graphId)
            : base(specificId, asset, graphId)
        {
        }
    }
}
