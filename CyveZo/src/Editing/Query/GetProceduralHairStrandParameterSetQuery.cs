/*
 * Returns the parameter set of one procedural hair strand found by path; the object is the one the
 * model holds, and no copy is made here.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetProceduralHairStrandParameterSetQuery : ISyncQuery<ProceduralHairParameterSet>
    {
        private readonly ProceduralHairStrandPath hairStrandPath;
        public GetProceduralHairStrandParameterSetQuery(ProceduralHairStrandPath hairStrandPath)
        {
            this.hairStrandPath = hairStrandPath;
        }
        public ProceduralHairParameterSet Execute(Model model)
        {
            return model.GetProceduralHairStrand(hairStrandPath).ParameterSet;
        }
    }
}
