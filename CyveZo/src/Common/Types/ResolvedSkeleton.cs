/*
 * Resolved skeleton whose deep clone wraps a deep copy of the root bone in a new skeleton.
 */
namespace CyveZo.Common.Types
{
    public sealed class ResolvedSkeleton : Skeleton<ResolvedSkeleton, ResolvedBone, ResolvedBoneId>
    {
        public override ResolvedSkeleton CloneDeep()
        {
            return new ResolvedSkeleton()
            {
                RootBone = RootBone.CloneDeep(),
            };
        }
    }
}
