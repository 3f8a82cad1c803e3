/*
 * Returns the parameter set of a procedural hair group found by path; the object is the one the
 * model holds, and no copy is made here.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetProceduralHairGroupParameterSetQuery : ISyncQuery<ProceduralHairGroupParameterSet>
    {
        private readonly ProceduralHairGroupPath hairGroupPath;
        public GetProceduralHairGroupParameterSetQuery(ProceduralHairGroupPath hairGroupPath)
        {
            this.hairGroupPath = hairGroupPath;
        }
        public ProceduralHairGroupParameterSet Execute(Model model)
        {
            return model.GetProceduralHairGroup(hairGroupPath).ParameterSet;
        }
    }
}
