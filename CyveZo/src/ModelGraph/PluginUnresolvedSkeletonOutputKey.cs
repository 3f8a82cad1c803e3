/*
 * Key naming a plugin's unresolved skeleton output; it must be built from a string, as the
 * parameterless constructor is private.
 */
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
	public sealed class PluginUnresolvedSkeletonOutputKey : PluginOutputKey
	{
		private PluginUnresolvedSkeletonOutputKey() : base()
		{
		}

		public PluginUnresolvedSkeletonOutputKey(string val) : base(val)
		{
		}
	}
}
