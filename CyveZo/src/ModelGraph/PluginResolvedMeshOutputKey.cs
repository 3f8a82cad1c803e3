/*
 * Key naming a resolved mesh output; ProceduralResolvedMesh uses it to find its plugin output.
 */
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{


public sealed class PluginResolvedMeshOutputKey : PluginOutputKey
{
	private PluginResolvedMeshOutputKey() : base() {}
	public PluginResolvedMeshOutputKey( string val ) : base(val) {}
}


}
