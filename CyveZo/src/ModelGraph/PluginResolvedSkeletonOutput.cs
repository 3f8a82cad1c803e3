/*
 * One plugin's resolved skeleton result, stored with its revision and a flag telling whether
 * dependents must update.
 */
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{

public sealed class PluginResolvedSkeletonOutput
{
	public ResolvedSkeleton OutputSkeleton {get; set;}
	public bool NeedsUpdateDependents {get; set;}
	public long Revision {get; set;}
}

} // CyveZo.ModelGraph
