/*
 * One texture output slot of a plugin, holding the reference-counted texture, a revision number
 * and a dependents flag that PluginInstance clears.
 */
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
	public sealed class PluginTextureOutput
	{
		public ReferenceCounted<Texture> OutputTexture { get; set; }
		public bool NeedsUpdateDependents { get; set; }
		public long Revision { get; set; }

		public PluginTextureOutput()
		{
		}
	}
}
