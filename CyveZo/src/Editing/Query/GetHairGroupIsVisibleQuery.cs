/*
 * Returns the IsVisible flag of the hair group at the stored path. The path is typed by interface,
 * so the Model's GetHairGroup decides which kind of group is read.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairGroupIsVisibleQuery : ISyncQuery<bool>
    {
        private readonly IHairGroupPath hairGroupPath;

        public GetHairGroupIsVisibleQuery(IHairGroupPath hairGroupPath)
        {
            this.hairGroupPath = hairGroupPath;
        }

        public bool Execute(Model model)
        {
            return model.GetHairGroup(hairGroupPath).IsVisible;
        }
    }
}
