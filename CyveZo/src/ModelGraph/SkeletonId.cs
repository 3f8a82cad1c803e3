/*
 * String-wrapped base of the skeleton id types; subclasses may call either constructor.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
	public abstract class SkeletonId : PrimitiveWrapper<string>
	{
		protected SkeletonId() : base()
		{
		}

		public SkeletonId(string val) : base(val)
		{
		}
	}
}
