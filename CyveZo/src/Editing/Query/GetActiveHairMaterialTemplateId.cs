/*
 * Query that passes the copied transferable ids to the model and returns its representative hair
 * material template id as the model reports it.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;

namespace CyveZo.Editing.Query
{
    public sealed class GetActiveHairMaterialTemplateId : ISyncQuery<string>
    {
        private readonly string[] _transferableIds;

        public GetActiveHairMaterialTemplateId(IEnumerable<string> transferableIds)
        {
            _transferableIds = transferableIds.ToArray();
        }

        public string Execute(Model model)
        {
            return model.GetRepresentativeHairMaterialTemplateId(_transferableIds);
        }
    }
}
