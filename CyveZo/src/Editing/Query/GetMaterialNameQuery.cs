/*
 * Returns the display name stored on a shared hair material in the model's global hair material
 * table, looked up by the path's material id.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetMaterialNameQuery : ISyncQuery<string>
    {
        private readonly SharedHairMaterialPath materialPath;

        public GetMaterialNameQuery(SharedHairMaterialPath materialPath)
        {
            this.materialPath = materialPath;
        }

        public string Execute(Model model)
        {
            string materialName =
                model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].Name;
            return materialName;
        }
    }
}
