/*
 * Key naming a plugin's resolved skeleton output; it must be built from a string, as the
 * parameterless constructor is private.
 */
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
	public sealed class PluginResolvedSkeletonOutputKey : PluginOutputKey
	{
		private PluginResolvedSkeletonOutputKey() : base()
		{
		}

		public PluginResolvedSkeletonOutputKey(string val) : base(val)
		{
		}
	}
}
