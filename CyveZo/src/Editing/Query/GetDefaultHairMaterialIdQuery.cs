/*
 * Wraps the default hair material id from the model's global settings in a SharedHairMaterialPath;
 * the query takes no input.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetDefaultHairMaterialIdQuery
        : ISyncQuery<SharedHairMaterialPath>
    {
        public GetDefaultHairMaterialIdQuery() { }

        public SharedHairMaterialPath Execute(Model model)
        {
            return new SharedHairMaterialPath(
                model.BaseCollection.Global.GetDefaultHairMaterialId()
            );
        }
    }
}
