/*
 * Resolves a single hair color. It uses the first color of the representative template pair when
 * the model returns one. Otherwise it falls back to the overlay color parameter of the
 * transferable group of base hair type. If neither source yields a color, it returns null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.TransferableTypes.Path;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.Query
{
    public sealed class GetActiveHairMaterialTemplateColorOrBaseHairColor : ISyncQuery<Color?>
    {
        private readonly string[] _transferableIds;

        public GetActiveHairMaterialTemplateColorOrBaseHairColor(IEnumerable<string> transferableIds)
        {
            _transferableIds = transferableIds.ToArray();
        }

        public Color? Execute(Model model)
        {
            var hairMaterialTemplateColors = model.GetRepresentativeHairMaterialTemplateColor(_transferableIds);
            if (hairMaterialTemplateColors != null)
            {
                // Only Item1 of the pair is used and Item2 is dropped.
                return hairMaterialTemplateColors.Value.Item1;
            }

            var baseHairTransferableID = model.GetTransferableGroupIdOfType("TransferableGroupType.N00.Level1.BaseHair");
            // The fallback needs both a group id and a successful parameter read, and failing
            // either step falls through to null.
            if (baseHairTransferableID != null && model.TryGetColorParameter(baseHairTransferableID, new ColorPath("Level1BaseHair_OverlayColor"), out var baseHairColor) == true)
            {
                return baseHairColor;
            }

            return null;
        }
    }
}
