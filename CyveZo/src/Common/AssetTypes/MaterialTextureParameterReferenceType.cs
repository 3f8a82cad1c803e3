/*
 * Says where a material texture parameter comes from; None is 0, so it is the value of an unset
 * field.
 */
namespace CyveZo.Common.AssetTypes
{
	public enum MaterialTextureParameterReferenceType
	{
		None = 0,
		Asset = 1,
		GlobalResource = 2,
	}
}
