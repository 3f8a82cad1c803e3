/*
 * Names the global resource texture kinds; Static is 0, so it is the value of an unset field.
 */
namespace CyveZo.Common.AssetTypes
{
	public enum GlobalResourceTextureType
	{
		Static = 0,
		Matcap = 1,
	}
}
