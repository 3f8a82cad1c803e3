/*
 * Returns the localized name of a hair strand, found in the model by the stored path each time
 * Execute runs.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairStrandNameQuery : ISyncQuery<LocalizedString>
    {
        private readonly IHairStrandPath hairStrandPath;
        public GetHairStrandNameQuery(IHairStrandPath hairStrandPath)
        {
            this.hairStrandPath = hairStrandPath;
        }
        public LocalizedString Execute(Model model)
        {
            return model.GetHairStrand(hairStrandPath).Name;
        }
    }
}
