/*
 * Untyped plugin output value with a flag telling whether dependents must update.
 */
namespace CyveZo.ModelGraph
{

public sealed class PluginAnyOutput
{
	public object OutputObject {get; set;}
	public bool NeedsUpdateDependents {get; set;}
}

} // CyveZo.ModelGraph
