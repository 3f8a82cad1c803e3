/*
 * Abstract skeleton id for concrete skeletons; subclasses outside it must construct it from a
 * string.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
	public abstract class ConcreteSkeletonId : SkeletonId
	{
		private ConcreteSkeletonId() : base()
		{
		}

		public ConcreteSkeletonId(string val) : base(val)
		{
		}
	}
}
