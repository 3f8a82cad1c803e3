/*
 * Sealed concrete skeleton id that adds only a distinct type and needs a string to construct.
 */
using UnityEngine;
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
