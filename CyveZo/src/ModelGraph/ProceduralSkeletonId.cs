/*
 * Abstract skeleton id that also serves as a procedural object id; subclasses outside it must pass
 * a string.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
	public abstract class ProceduralSkeletonId : SkeletonId, IProceduralObjectId
	{
		private ProceduralSkeletonId() : base()
		{
		}

		public ProceduralSkeletonId(string val) : base(val)
		{
		}
	}
}
