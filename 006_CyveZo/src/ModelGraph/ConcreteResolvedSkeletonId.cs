using UnityEngine;
using CyveZo.Util;
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
	public sealed class ConcreteResolvedSkeletonId : ConcreteSkeletonId
	{
		public ConcreteResolvedSkeletonId(string val) : base(val)
		{
		}
	}
}
