
/*
 * Output key for untyped plugin outputs, typed apart from mesh output keys.
 */
namespace CyveZo.ModelGraph
{


public sealed class PluginAnyOutputKey : PluginOutputKey
{
	private PluginAnyOutputKey() : base() {}
	public PluginAnyOutputKey( string val ) : base(val) {}
}


}
