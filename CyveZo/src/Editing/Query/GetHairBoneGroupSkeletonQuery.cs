/*
 * Resolves the skeleton used by one hair bone group. The group supplies an additional skeleton id,
 * which is looked up in the skeleton table of the transferable named by the path.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairBoneGroupSkeletonQuery : ISyncQuery<UnresolvedSkeleton>
    {
        private readonly HairBoneGroupPath boneGroupPath;

        public GetHairBoneGroupSkeletonQuery(HairBoneGroupPath boneGroupPath)
        {
            this.boneGroupPath = boneGroupPath;
        }

        public UnresolvedSkeleton Execute(Model model)
        {
            var bone = model.GetHairBoneGroup(boneGroupPath);
            var additioinal = model.Transferables[boneGroupPath.TransferableId].Collection.Addition;
            // The id comes from the bone group but is resolved in the transferable's additional
            // skeleton table, so both must belong to the same transferable.
            return additioinal.Skeleton.Skeletons[bone.AdditionalSkeletonId];
        }
    }
}
