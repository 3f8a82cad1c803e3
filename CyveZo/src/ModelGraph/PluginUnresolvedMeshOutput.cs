/*
 * One unresolved mesh output slot of a plugin, holding the mesh, a revision counter and a
 * dependents-update flag that PluginInstance clears.
 */
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
	public sealed class PluginUnresolvedMeshOutput
	{
		public UnresolvedMesh OutputMesh { get; set; }
		public bool NeedsUpdateDependents { get; set; }
		public long Revision { get; set; }

		public PluginUnresolvedMeshOutput()
		{
		}
	}
}
