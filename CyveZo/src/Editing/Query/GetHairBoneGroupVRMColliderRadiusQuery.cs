/*
 * Returns the VRM spring bone collider radius stored on the hair bone group at the given path,
 * read directly from the object the Model returns.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairBoneGroupVRMColliderRadiusQuery : ISyncQuery<float>
    {
        private readonly HairBoneGroupPath boneGroupPath;

        public GetHairBoneGroupVRMColliderRadiusQuery(HairBoneGroupPath boneGroupPath)
        {
            this.boneGroupPath = boneGroupPath;
        }

        public float Execute(Model model)
        {
            return model.GetHairBoneGroup(boneGroupPath).VRMSpringBoneColliderRadius;
        }
    }
}
