/*
 * Abstract base of the typed keys that name a plugin instance's outputs.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{


public abstract class PluginOutputKey : PrimitiveWrapper<string>
{
	protected PluginOutputKey() : base() {}
	public PluginOutputKey( string val ) : base(val) {}
}


}
