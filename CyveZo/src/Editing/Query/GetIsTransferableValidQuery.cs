/*
 * Reports whether the model holds a transferable with the stored id, as a plain key lookup.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetIsTransferableValidQuery : ISyncQuery<bool>
    {
        private readonly string _transferableId;
        public GetIsTransferableValidQuery(string transferableId)
        {
            _transferableId = transferableId;
        }
        public bool Execute(Model model)
        {
            return model.Transferables.ContainsKey(_transferableId);
        }
    }
}
