/*
 * Reads a bool parameter from the Model by transferable group id and bool path. The pair is
 * captured at construction, so the same query can run against any Model.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;

namespace CyveZo.Editing.Query
{
    public sealed class GetBoolParameterQuery : ISyncQuery<bool>
    {
        private readonly string transferableGroupId;
        private readonly IBoolPath elementKey;

        public GetBoolParameterQuery(string transferableGroupId, IBoolPath elementKey)
        {
            this.transferableGroupId = transferableGroupId;
            this.elementKey = elementKey;
        }

        public bool Execute(Model model)
        {
            return model.GetBoolParameter(transferableGroupId, elementKey);
        }
    }
}
