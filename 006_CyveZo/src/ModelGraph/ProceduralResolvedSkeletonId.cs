using UnityEngine;
using CyveZo.Util;

namespace CyveZo.ModelGraph
{
	public sealed class ProceduralResolvedSkeletonId : ProceduralSkeletonId
	{
		public ProceduralResolvedSkeletonId(string val) : base(val)
		{
		}
	}
}
