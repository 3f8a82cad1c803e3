/*
 * Returns the model's global parameter object from its base collection; the query takes no input.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetGlobalParametersQuery : ISyncQuery<Global>
    {
        public GetGlobalParametersQuery() { }

        public Global Execute(Model model)
        {
            return model.BaseCollection.Global;
        }
    }
}
