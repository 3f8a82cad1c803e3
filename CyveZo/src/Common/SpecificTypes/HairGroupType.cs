/*
 * Two hair group kinds with implicit numbering, so reordering the members changes their stored
 * values.
 */
namespace CyveZo.Common.SpecificTypes
{
	public enum HairGroupType
	{
		BrushHairGroup,
		ProceduralHairGroup,
	}
}
