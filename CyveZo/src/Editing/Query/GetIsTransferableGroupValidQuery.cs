/*
 * Reports whether the model holds a transferable group with the stored id, as a plain key lookup.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetIsTransferableGroupValidQuery : ISyncQuery<bool>
    {
        private readonly string _transferableGroupId;
        public GetIsTransferableGroupValidQuery(string transferableGroupId)
        {
            _transferableGroupId = transferableGroupId;
        }
        public bool Execute(Model model)
        {
            return model.TransferableGroups.ContainsKey(_transferableGroupId);
        }
    }
}
