/*
 * Returns one control point of a hair strand, found by a stored path and a zero-based index each
 * time Execute runs against a model.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairStrandControlPointQuery : ISyncQuery<ControlPoint>
    {
        private readonly IHairStrandPath hairStrandPath;
        private readonly int pointIndex;

        public GetHairStrandControlPointQuery(IHairStrandPath hairStrandPath, int pointIndex)
        {
            this.hairStrandPath = hairStrandPath;
            this.pointIndex = pointIndex;
        }
        public ControlPoint Execute(Model model)
        {
            // Callers must pass an index within ControlPoints, because this method does no range
            // check of its own.
            return model.GetHairStrand(hairStrandPath).ControlPoints[pointIndex];
        }
    }
}
