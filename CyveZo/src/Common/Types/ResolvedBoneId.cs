/*
 * Wraps a string bone id; ToUnresolved rewraps its Value as an UnresolvedBoneId.
 */
namespace CyveZo.Common.Types
{
	public sealed class ResolvedBoneId : PrimitiveWrapper<string>
	{
		ResolvedBoneId() { }

		public ResolvedBoneId(string val) : base(val)
		{
		}

		public UnresolvedBoneId ToUnresolved()
		{
			return new UnresolvedBoneId(Value);
		}
	}
}
