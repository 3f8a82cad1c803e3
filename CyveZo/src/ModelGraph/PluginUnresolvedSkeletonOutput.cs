/*
 * One unresolved skeleton output slot of a plugin, holding the skeleton, a revision counter and a
 * dependents-update flag that PluginInstance resets.
 */
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
	public sealed class PluginUnresolvedSkeletonOutput
	{
		public UnresolvedSkeleton OutputSkeleton { get; set; }
		public bool NeedsUpdateDependents { get; set; }
		public long Revision { get; set; }

		public PluginUnresolvedSkeletonOutput()
		{
		}
	}
}
