/*
 * Query that passes the transferable ids, copied at construction, to the model and returns the
 * model's representative hair material template color pair unchanged, null included.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.Query
{
    public sealed class GetActiveHairMaterialTemplateColor : ISyncQuery<(Color, Color)?>
    {
        private readonly string[] _transferableIds;

        public GetActiveHairMaterialTemplateColor(IEnumerable<string> transferableIds)
        {
            _transferableIds = transferableIds.ToArray();
        }

        public (Color, Color)? Execute(Model model)
        {
            return model.GetRepresentativeHairMaterialTemplateColor(_transferableIds);
        }
    }
}
