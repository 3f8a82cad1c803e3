/*
 * Procedural skeleton id of the resolved kind, so it also serves as a procedural object id.
 */
using UnityEngine;

namespace CyveZo.ModelGraph
{
	public sealed class ProceduralResolvedSkeletonId : ProceduralSkeletonId
	{
		public ProceduralResolvedSkeletonId(string val) : base(val)
		{
		}
	}
}
