/*
 * Abstract base for typed mesh identifiers; concrete and procedural mesh id types derive from it.
 */
using CyveZo.Restorable;
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
public abstract class MeshId : PrimitiveWrapper<string>
{
	protected MeshId() {}
	public MeshId( string val ) : base( val ) {}
}

} // CyveZo.ModelGraph
