/*
 * Returns the localized name of the hair group at the stored path, read from whatever object the
 * Model's GetHairGroup resolves for it.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairGroupNameQuery : ISyncQuery<LocalizedString>
    {
        private readonly IHairGroupPath hairGroupPath;

        public GetHairGroupNameQuery(IHairGroupPath hairGroupPath)
        {
            this.hairGroupPath = hairGroupPath;
        }

        public LocalizedString Execute(Model model)
        {
            return model.GetHairGroup(hairGroupPath).Name;
        }
    }
}
