/*
 * Returns the localized name of the hair bone group at the stored path, resolved through the
 * Model's bone group lookup each time the query runs.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairBoneGroupNameQuery : ISyncQuery<LocalizedString>
    {
        private readonly HairBoneGroupPath boneGroupPath;

        public GetHairBoneGroupNameQuery(HairBoneGroupPath boneGroupPath)
        {
            this.boneGroupPath = boneGroupPath;
        }

        public LocalizedString Execute(Model model)
        {
            return model.GetHairBoneGroup(boneGroupPath).Name;
        }
    }
}
