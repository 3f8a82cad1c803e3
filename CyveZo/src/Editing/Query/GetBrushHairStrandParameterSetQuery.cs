/*
 * Returns the parameter set of a single brush hair strand, looked up through the Model by the
 * strand path captured at construction.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetBrushHairStrandParameterSetQuery
        : ISyncQuery<BrushHairParameterSet>
    {
        private readonly BrushHairStrandPath hairStrandPath;

        public GetBrushHairStrandParameterSetQuery(BrushHairStrandPath hairStrandPath)
        {
            this.hairStrandPath = hairStrandPath;
        }

        public BrushHairParameterSet Execute(Model model)
        {
            return model.GetBrushHairStrand(hairStrandPath).ParameterSet;
        }
    }
}
