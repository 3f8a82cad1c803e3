/*
 * Key naming a plugin's texture output slot; it can only be created from outside with a string.
 */
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
	public sealed class PluginTextureOutputKey : PluginOutputKey
	{
		private PluginTextureOutputKey() : base()
		{
		}

		public PluginTextureOutputKey(string val) : base(val)
		{
		}
	}
}
