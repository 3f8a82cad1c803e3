/*
 * Returns one shared hair material path for each hair material in the base collection's global
 * map, in the map's value order, reading only from the base collection.
 */
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetAllMaterialsQuery : ISyncQuery<SharedHairMaterialPath[]>
    {
        private readonly string _transferableId;
        
        public GetAllMaterialsQuery(string transferableId)
        {
            _transferableId = transferableId;
        }

        public SharedHairMaterialPath[] Execute(Model model)
        {
            return model.BaseCollection.Global.HairMaterials.Values.Select(hairMaterial => new SharedHairMaterialPath(hairMaterial.SharedHairMaterialId)).ToArray();
        }
    }
}
