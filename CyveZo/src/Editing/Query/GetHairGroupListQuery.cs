/*
 * Lists paths to all hair groups in one transferable. Each brush group id is wrapped in a
 * BrushHairGroupPath and each procedural group id in a ProceduralHairGroupPath, all typed as
 * IHairGroupPath.
 */
using System.Collections.Generic;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairGroupListQuery : ISyncQuery<IHairGroupPath[]>
    {
        private readonly string _transferableId;

        public GetHairGroupListQuery(string transferableId)
        {
            _transferableId = transferableId;
        }

        public IHairGroupPath[] Execute(Model model)
        {
            var hair = model.Transferables[_transferableId].Collection.Addition.Hair;
            var listBuffer = new List<IHairGroupPath>();
            foreach (var g in hair.BrushHairGroups)
            {
                listBuffer.Add(new BrushHairGroupPath(_transferableId, g.Id));
            }

            // Procedural groups come after all brush groups; to tell which kind an entry is,
            // callers must check the path's type rather than its position.
            foreach (var g in hair.ProceduralHairGroups)
            {
                listBuffer.Add(new ProceduralHairGroupPath(_transferableId, g.Id));
            }

            return listBuffer.ToArray();
        }
    }
}
