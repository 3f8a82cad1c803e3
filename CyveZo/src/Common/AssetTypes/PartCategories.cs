/*
 * Two internal category enums for parts, one for materials and one for spring bones, both starting
 * at Hair = 0.
 */
namespace CyveZo.Common.AssetTypes
{
	internal enum PartMaterialCategory
	{
		Hair = 0,
		Face = 1,
		Body = 2,
		Accessory = 3,
	}

	internal enum PartSpringBoneCategory
	{
		Hair = 0,
		Body = 1,
		Clothing = 2,
	}
}
