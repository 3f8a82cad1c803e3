/*
 * Reads one bool from the base collection's common bools by the id given at construction, and the
 * indexer runs at execution time.
 */
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;

namespace CyveZo.Editing.Query
{
    public sealed class GetBaseBoolQuery : ISyncQuery<bool>
    {
        private readonly string _boolId;

        public GetBaseBoolQuery(string boolId)
        {
            _boolId = boolId;
        }

        public bool Execute(Model model)
        {
            return model.BaseCollection.Common.Bools[_boolId].Value;
        }
    }
}
