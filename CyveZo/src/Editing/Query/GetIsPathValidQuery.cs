/*
 * Checks whether any kind of path object is valid by passing it, typed as object, to the model's
 * GetIsPathValidGeneric.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetIsPathValidQuery : ISyncQuery<bool>
    {
        private readonly object _path;
        public GetIsPathValidQuery(object path)
        {
            _path = path;
        }

        public bool Execute(Model model)
        {
            return model.GetIsPathValidGeneric(_path);
        }
    }
}
