/*
 * Returns the parameter set of the brush hair group at the stored path, read from the object the
 * Model returns for that path.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetBrushHairGroupParameterSetQuery
        : ISyncQuery<BrushHairGroupParameterSet>
    {
        private readonly BrushHairGroupPath hairGroupPath;

        public GetBrushHairGroupParameterSetQuery(BrushHairGroupPath hairGroupPath)
        {
            this.hairGroupPath = hairGroupPath;
        }

        public BrushHairGroupParameterSet Execute(Model model)
        {
            return model.GetBrushHairGroup(hairGroupPath).ParameterSet;
        }
    }
}
