/*
 * Lists a path for every strand in a procedural hair group, in the group's child order, each path
 * built from the group path and the strand id. The result is a new array filled at call time.
 */
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetProceduralHairGroupChildrenQuery : ISyncQuery<ProceduralHairStrandPath[]>
    {
        private readonly ProceduralHairGroupPath hairGroupPath;
        public GetProceduralHairGroupChildrenQuery(ProceduralHairGroupPath hairGroupPath)
        {
            this.hairGroupPath = hairGroupPath;
        }
        public ProceduralHairStrandPath[] Execute(Model model)
        {
            return model.GetProceduralHairGroup(hairGroupPath).Children
                .Select(hair => new ProceduralHairStrandPath(hairGroupPath, hair.Id))
                .ToArray();
        }
    }
}
