/*
 * Sealed concrete skeleton id, a type kept apart from the resolved id when used as a key.
 */
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
	public sealed class ConcreteUnresolvedSkeletonId : ConcreteSkeletonId
	{
		public ConcreteUnresolvedSkeletonId(string val) : base(val)
		{
		}
	}
}
