/*
 * Reports how many control points a hair strand has, looking the strand up in the model by its
 * stored path each time Execute runs.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairStrandControlPointCountQuery : ISyncQuery<int>
    {
        private readonly IHairStrandPath hairStrandPath;
        public GetHairStrandControlPointCountQuery(IHairStrandPath hairStrandPath)
        {
            this.hairStrandPath = hairStrandPath;
        }
        public int Execute(Model model)
        {
            return model.GetHairStrand(hairStrandPath).ControlPoints.Count;
        }
    }
}
