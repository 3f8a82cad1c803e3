/*
 * Reports whether a hair strand is visible, reading IsVisible from the strand found by the stored
 * path.
 */
using CyveZo.Common.Types;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairStrandIsVisibleQuery : ISyncQuery<bool>
    {
        private readonly IHairStrandPath hairStrandPath;
        public GetHairStrandIsVisibleQuery(IHairStrandPath hairStrandPath)
        {
            this.hairStrandPath = hairStrandPath;
        }

        public bool Execute(Model model)
        {
            return model.GetHairStrand(hairStrandPath).IsVisible;
        }
    }
}
