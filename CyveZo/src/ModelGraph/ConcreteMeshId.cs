/*
 * Typed string identifier for concrete meshes, separate from other mesh id kinds.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{

public sealed class ConcreteMeshId : MeshId
{
	private ConcreteMeshId() : base() {}
	public ConcreteMeshId( string val ) : base( val ) {}
}

} // CyveZo.ModelGraph
