/*
 * Reads one color from the base collection's common colors by the id stored at construction,
 * looked up with the indexer each time Execute runs.
 */
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.Query
{
    public sealed class GetBaseColorQuery : ISyncQuery<Color>
    {
        private readonly string _colorId;

        public GetBaseColorQuery(string colorId)
        {
            _colorId = colorId;
        }

        public Color Execute(Model model)
        {
            return model.BaseCollection.Common.Colors[_colorId].Value;
        }
    }
}
