/*
 * Returns the part origin of a transferable's skeleton through CloneDeep rather than the stored
 * object; a missing part origin gives null by way of the ?. operator.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace CyveZo.Editing.Query
{
    public sealed class GetPartOriginQuery : ISyncQuery<PartOrigin>
    {
        private readonly string transferableId;
        public GetPartOriginQuery(string transferableId)
        {
            this.transferableId = transferableId;
        }
        public PartOrigin Execute(Model model)
        {
            return model.Transferables[transferableId].Collection.Addition.Skeleton.PartOrigin?.CloneDeep();
        }
    }
}
