/*
 * Reads whether a shared hair material's overlay color is turned off. The hair material's overlay
 * disable-flag id is used as a key into the common bool table, and that bool's value is returned
 * as is.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;

namespace CyveZo.Editing.Query
{
    public sealed class GetMaterialOverlayColorDisabledQuery : ISyncQuery<bool>
    {
        private readonly SharedHairMaterialPath _materialPath;

        public GetMaterialOverlayColorDisabledQuery(SharedHairMaterialPath materialPath)
        {
            _materialPath = materialPath;
        }

        public bool Execute(Model model)
        {
            HairMaterial hairMaterial = model.BaseCollection.Global.HairMaterials[_materialPath.SharedHairMaterialId];
            return model.BaseCollection.Common.Bools[hairMaterial.OverlayColorDisableFlagId].Value;
        }
    }
}
