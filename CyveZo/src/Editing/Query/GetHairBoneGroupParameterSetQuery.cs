/*
 * Returns the whole hair bone group object found at the stored path, not a separate parameter set
 * type; callers read its parameters from that object.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairBoneGroupParameterSetQuery
        : ISyncQuery<HairBoneGroup>
    {
        private readonly HairBoneGroupPath hairBoneGroupPath;

        public GetHairBoneGroupParameterSetQuery(HairBoneGroupPath hairBoneGroupPath)
        {
            this.hairBoneGroupPath = hairBoneGroupPath;
        }

        public HairBoneGroup Execute(Model model)
        {
            return model.GetHairBoneGroup(hairBoneGroupPath);
        }
    }
}
