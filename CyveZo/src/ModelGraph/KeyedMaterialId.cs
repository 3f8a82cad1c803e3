/*
 * Pairs a material id with the submesh key it applies to; both values are fixed at construction.
 */
namespace CyveZo.ModelGraph
{

public sealed class KeyedMaterialId
{
	public string SubmeshKey { get; }
	public MaterialId Value { get; }

	public KeyedMaterialId( string submeshKey, MaterialId value )
	{
		this.SubmeshKey = submeshKey;
		this.Value = value;
	}
}

} // CyveZo.ModelGraph
