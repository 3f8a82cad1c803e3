/*
 * Typed string key naming one input of a plugin.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{


public sealed class PluginInputKey : PrimitiveWrapper<string>
{
	private PluginInputKey() : base() {}
	public PluginInputKey( string val ) : base(val) {}
}


}
