/*
 * Key naming a plugin's unresolved mesh output; it must be built from a string, as the
 * parameterless constructor is private.
 */
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
	public sealed class PluginUnresolvedMeshOutputKey : PluginOutputKey
	{
		private PluginUnresolvedMeshOutputKey() : base()
		{
		}

		public PluginUnresolvedMeshOutputKey(string val) : base(val)
		{
		}
	}
}
