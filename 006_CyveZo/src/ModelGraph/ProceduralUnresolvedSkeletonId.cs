using UnityEngine;
using CyveZo.Util;

namespace CyveZo.ModelGraph
{
	public sealed class ProceduralUnresolvedSkeletonId : ProceduralSkeletonId
	{
		public ProceduralUnresolvedSkeletonId(string val) : base(val)
		{
		}
	}
}
