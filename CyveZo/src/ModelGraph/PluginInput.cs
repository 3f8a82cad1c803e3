/*
 * Holds a single plugin input as an untyped, settable object reference.
 */
namespace CyveZo.ModelGraph
{
public sealed class PluginInput
{
	public object Reference {get; set;}
}

} // CyveZo.ModelGraph
