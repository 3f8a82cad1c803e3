/*
 * Typed id of a plugin-produced resolved mesh; it is both a mesh id and a procedural object id.
 */
using CyveZo.Common;
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
public sealed class ProceduralResolvedMeshId : MeshId,IProceduralObjectId
{
	private ProceduralResolvedMeshId() : base() {}
	public ProceduralResolvedMeshId( string val ) : base(val) {}
}

} // CyveZo.ModelGraph
