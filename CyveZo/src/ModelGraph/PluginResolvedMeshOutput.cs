/*
 * One plugin's resolved mesh result, with its revision and a flag for dependents;
 * ProceduralResolvedMesh reads all three.
 */
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{

public sealed class PluginResolvedMeshOutput
{
	public ResolvedMesh OutputMesh {get; set;}
	public bool NeedsUpdateDependents {get; set;}
	public long Revision {get; set;}
}

} // CyveZo.ModelGraph
