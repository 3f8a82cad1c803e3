/*
 * Typed id of a plugin-produced unresolved mesh; it is both a mesh id and a procedural object id.
 */
using CyveZo.Common;
using CyveZo.Common.Types;

namespace CyveZo.ModelGraph
{
public sealed class ProceduralUnresolvedMeshId : MeshId,IProceduralObjectId
{
	private ProceduralUnresolvedMeshId() : base() {}
	public ProceduralUnresolvedMeshId( string val ) : base(val) {}
}

} // CyveZo.ModelGraph
