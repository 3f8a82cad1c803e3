/*
 * Closes the generic Bone base over itself and ResolvedBoneId.
 */
namespace CyveZo.Common.Types
{
	public sealed class ResolvedBone : Bone<ResolvedBone, ResolvedBoneId>
	{
		public ResolvedBone()
		{
		}
	}
}
