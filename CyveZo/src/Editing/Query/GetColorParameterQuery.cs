/*
 * Wraps a single colour read as a synchronous query: the constructor stores the group id and
 * colour path, and Execute passes both to the model when run.
 */
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.Query
{
    /// <summary>
    /// Reads one colour parameter of a transferable group through the model.
    /// </summary>
    public sealed class GetColorParameterQuery : ISyncQuery<Color>
    {
        private readonly string transferableGroupId;
        private readonly IColorPath path;

        public GetColorParameterQuery(string transferableGroupId, IColorPath path)
        {
            this.transferableGroupId = transferableGroupId;
            this.path = path;
        }

        public Color Execute(Model model)
        {
            // Nothing is cached here, so each Execute call asks the model again.
            return model.GetColorParameter(transferableGroupId, path);
        }
    }
}
