/*
 * Procedural skeleton id of the unresolved kind, a type distinct from the resolved procedural id.
 */
using UnityEngine;

namespace CyveZo.ModelGraph
{
	public sealed class ProceduralUnresolvedSkeletonId : ProceduralSkeletonId
	{
		public ProceduralUnresolvedSkeletonId(string val) : base(val)
		{
		}
	}
}
