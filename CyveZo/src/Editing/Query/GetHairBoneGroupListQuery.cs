/*
 * Lists paths to every hair bone group in one transferable's hair data, each pairing the
 * transferable id with the group's id. The order follows how the values of the HairBoneGroups
 * dictionary are enumerated.
 */
using System.Collections.Generic;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairBoneGroupListQuery : ISyncQuery<HairBoneGroupPath[]>
    {
        private readonly string _transferableId;

        public GetHairBoneGroupListQuery(string transferableId)
        {
            _transferableId = transferableId;
        }

        public HairBoneGroupPath[] Execute(Model model)
        {
            var hair = model.Transferables[_transferableId].Collection.Addition.Hair;
            var listBuffer = new List<HairBoneGroupPath>();
            foreach (var g in hair.HairBoneGroups.Values)
            {
                listBuffer.Add(new HairBoneGroupPath(_transferableId, g.Id));
            }

            return listBuffer.ToArray();
        }
    }
}
