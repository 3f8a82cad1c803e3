/*
 * Holds a fixed lookup table from each listed Giselle material key to its prototype. A prototype
 * gives the material asset path, the shader name, the texture and UV-guide asset paths, an
 * optional matcap path, and the names of the editors that work on that material. The table is
 * built once, when the type is first touched, and is reached only through the All field. Entries
 * are grouped by the key's F00_000 to F00_003 prefix, and each group pairs skin materials with the
 * body editor and clothing with the clothing or accessory editor.
 */
using System.Collections.Generic;
using VRoidStudio.Application;
using MaterialKey = CyveZo.Common.VRoidFileModelData.Beta.BetaGiselleMaterialPrototypeInfo.MaterialKey;

namespace VRoidStudio.BaseAvatars.Giselle
{
	// ギゼルだけのマテリアルを定義も含めて列挙する
	static class GiselleMaterialPrototypeInfo
	{
		/// <summary>
		/// A collection initializer calls Add for each entry, so a repeated key throws while the
		/// type initializes. Indexing with an unlisted key throws KeyNotFoundException; use
		/// TryGetValue where a key may be missing. readonly fixes only the reference, not the
		/// contents. Entries can share a shader and texture: the F00_001 neck and tie accessories
		/// reuse the F00_001_Accessory_01 shader and texture but keep their own material paths, and
		/// F00_003 does the same. matcapAssetPath is null for the eye, brow, lash, line and mouth
		/// face materials, and every other entry uses the rim matcap.
		/// </summary>
		public static readonly Dictionary<MaterialKey, MaterialPrototypeInfo> All = new Dictionary<MaterialKey, MaterialPrototypeInfo> {
			{
				MaterialKey.F00_000_FaceEyeline_00_FACE,
				new MaterialPrototypeInfo(
					description: "Face_Eyeline",
					materialPath: "F00/F00_Face/F00_Face/F00_000_00_FaceEyeline_00_FACE.material",
					shaderName: "Giselle/F00_000_FaceEyeline_00_FACE",
					textureAssetPath:	"Giselle/Textures/F00_000_FaceEyeline_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_000_FaceEyeline_00_uv",
					matcapAssetPath:		null,
					supportedEditors: new[] {
						"FaceEditor",
					}
				)
			},
			{
				MaterialKey.F00_000_FaceEyelash_00_FACE,
				new MaterialPrototypeInfo(
					description: "Face_EyeLash",
					materialPath: "F00/F00_Face/F00_Face/F00_000_00_FaceEyelash_00_FACE.material",
					shaderName: "Giselle/F00_000_FaceEyelash_00_FACE",
					textureAssetPath:	"Giselle/Textures/F00_000_FaceEyelash_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_000_FaceEyelash_00_uv",
					matcapAssetPath:		null,
					supportedEditors: new[] {
						"FaceEditor",
					}
				)
			},
			{
				MaterialKey.F00_000_FaceBrow_00_FACE,
				new MaterialPrototypeInfo(
					description: "Face_EyeBrow",
					materialPath: "F00/F00_Face/F00_Face/F00_000_00_FaceBrow_00_FACE.material",
					shaderName: "Giselle/F00_000_FaceBrow_00_FACE",
					textureAssetPath:	"Giselle/Textures/F00_000_FaceBrow_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_000_FaceBrow_00_uv",
					matcapAssetPath:		null,
					supportedEditors: new[] {
						"FaceEditor",
					}
				)
			},
			{
				MaterialKey.F00_000_EyeIris_00_EYE,
				new MaterialPrototypeInfo(
					description: "Face_EyeIris",
					materialPath: "F00/F00_Face/F00_Face/F00_000_00_EyeIris_00_EYE.material",
					shaderName: "Giselle/F00_000_EyeIris_00_EYE",
					textureAssetPath:	"Giselle/Textures/F00_000_EyeIris_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_000_EyeIris_00_uv",
					matcapAssetPath:		null,
					supportedEditors: new[] {
						"FaceEditor",
					}
				)
			},
			{
				MaterialKey.F00_000_EyeHighlight_00_EYE,
				new MaterialPrototypeInfo(
					description: "Face_EyeHighlight",
					materialPath: "F00/F00_Face/F00_Face/F00_000_00_EyeHighlight_00_EYE.material",
					shaderName: "Giselle/F00_000_EyeHighlight_00_EYE",
					textureAssetPath:	"Giselle/Textures/F00_000_EyeHighlight_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_000_EyeHighlight_00_uv",
					matcapAssetPath:		null,
					supportedEditors: new[] {
						"FaceEditor",
					}
				)
			},
			{
				MaterialKey.F00_000_Face_00_SKIN,
				new MaterialPrototypeInfo(
					description: "Face_Skin",
					materialPath: "F00/F00_Face/F00_Face/F00_000_00_Face_00_SKIN.material",
					shaderName: "Giselle/F00_000_Face_00_SKIN",
					textureAssetPath:	"Giselle/Textures/F00_000_Face_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_000_Face_00_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"FaceEditor",
					}
				)
			},
			{
				MaterialKey.F00_000_FaceMouth_00_FACE,
				new MaterialPrototypeInfo(
					description: "Face_Mouth",
					materialPath: "F00/F00_Face/F00_Face/F00_000_00_FaceMouth_00_FACE.material",
					shaderName: "Giselle/F00_000_FaceMouth_00_FACE",
					textureAssetPath:	"Giselle/Textures/F00_000_FaceMouth_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_000_FaceMouth_00_uv",
					matcapAssetPath:		null,
					supportedEditors: new[] {
						"FaceEditor",
					}
				)
			},
			{
				MaterialKey.F00_000_EyeWhite_00_EYE,
				new MaterialPrototypeInfo(
					description: "Face_EyeWhite",
					materialPath: "F00/F00_Face/F00_Face/F00_000_00_EyeWhite_00_EYE.material",
					shaderName: "Giselle/F00_000_EyeWhite_00_EYE",
					textureAssetPath:	"Giselle/Textures/F00_000_EyeWhite_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_000_EyeWhite_00_uv",
					matcapAssetPath:		null,
					supportedEditors: new[] {
						"FaceEditor",
					}
				)
			},
			{
				MaterialKey.F00_001_Accessory_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "Cloth_Accessory",
					materialPath: "F00/F00_001_01_Accessory/F00_001_01_Accessory/F00_001_01_Accessory_01_CLOTH.material",
					shaderName: "Giselle/F00_001_Accessory_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_001_Accessory_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_001_Accessory_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_001_AccessoryNeck_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "Cloth_Accessory",
					materialPath: "F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck_01_CLOTH.material",
					shaderName: "Giselle/F00_001_Accessory_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_001_Accessory_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_001_AccessoryNeck_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_001_Accessory_Tie_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "Cloth_Accessory",
					materialPath: "F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/F00_001_01_Accessory_Tie_01_CLOTH.material",
					shaderName: "Giselle/F00_001_Accessory_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_001_Accessory_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_001_AccessoryNeck_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_001_Bottoms_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "Cloth_Bottoms",
					materialPath: "F00/F00_001_01_Bottoms/F00_001_01_Bottoms/F00_001_01_Bottoms_01_CLOTH.material",
					shaderName: "Giselle/F00_001_Bottoms_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_001_Bottoms_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_001_Bottoms_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_001_Body_00_SKIN,
				new MaterialPrototypeInfo(
					description: "Body_Naked_Skin",
					materialPath: "F00/F00_001_01_Body/F00_001_01_Body/F00_001_01_Body_00_SKIN.material",
					shaderName: "Giselle/F00_001_Body_00_SKIN",
					textureAssetPath:	"Giselle/Textures/F00_001_Body_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_001_Body_00_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"BodyEditor",
					}
				)
			},
			{
				MaterialKey.F00_001_Shoes_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "Cloth_Shoes",
					materialPath: "F00/F00_001_01_Shoes/F00_001_01_Shoes/F00_001_01_Shoes_01_CLOTH.material",
					shaderName: "Giselle/F00_001_Shoes_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_001_Shoes_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_001_Shoes_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_001_Tops_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "Cloth_Tops",
					materialPath: "F00/F00_001_01_Tops/F00_001_01_Tops/F00_001_01_Tops_01_CLOTH.material",
					shaderName: "Giselle/F00_001_Tops_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_001_Tops_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_001_Tops_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_000_Body_00_SKIN,
				new MaterialPrototypeInfo(
					description: "F00_000_Body_00_SKIN",
					materialPath: "F00/F00_000_00_Body/F00_000_00_Body/F00_000_00_Body_00_SKIN.material",
					shaderName: "Giselle/F00_000_Body_00_SKIN",
					textureAssetPath:	"Giselle/Textures/F00_000_Body_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_000_Body_00_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"BodyEditor",
					}
				)
			},
			// MaterialKey.自由服は不要
			{
				MaterialKey.F00_002_Body_00_SKIN,
				new MaterialPrototypeInfo(
					description: "F00_002_Body_00_SKIN",
					materialPath: "F00/F00_002_01_Body/F00_002_01_Body/F00_002_02_Body_00_SKIN.material",
					shaderName: "Giselle/F00_002_Body_00_SKIN",
					textureAssetPath:	"Giselle/Textures/F00_002_Body_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_002_Body_00_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"BodyEditor",
					}
				)
			},
			{
				MaterialKey.F00_002_Onepice_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "F00_002_Onepice_01_CLOTH",
					materialPath: "F00/F00_002_01_Onepiece/F00_002_01_Onepiece/F00_002_01_Onepice_01_CLOTH.material",
					shaderName: "Giselle/F00_002_Onepice_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_002_Onepiece_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_002_Onepiece_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_002_Tops_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "F00_002_Onepice_01_CLOTH",
					materialPath: "F00/F00_002_01_Tops/F00_002_01_Tops/F00_002_01_Tops_01_CLOTH.material",
					shaderName: "Giselle/F00_002_Tops_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_002_Tops_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_002_Tops_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_002_Shoes_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "F00_002_Shoes_01_CLOTH",
					materialPath: "F00/F00_002_01_Shoes/F00_002_01_Shoes/F00_002_01_Shoes_01_CLOTH.material",
					shaderName: "Giselle/F00_002_Shoes_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_002_Shoes_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_002_Shoes_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			/// 両面がある全身スーツは未定義
			{
				MaterialKey.F00_003_Accessory_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "F00_003_Accessory_01_CLOTH",
					materialPath: "F00/F00_003_01_Accessory/F00_003_01_Accessory/F00_003_01_Accessory_01_CLOTH.material",
					shaderName: "Giselle/F00_003_Accessory_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_003_Accessory_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_003_Accessory_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"AccessoryEditor",
					}
				)
			},
			{
				MaterialKey.F00_003_AccessoryNeck_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "F00_003_AccessoryNeck_01_CLOTH",
					materialPath: "F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck_01_CLOTH.material",
					shaderName: "Giselle/F00_003_Accessory_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_003_Accessory_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_003_AccessoryNeck_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"AccessoryEditor",
					}
				)
			},
			{
				MaterialKey.F00_003_Accessory_Tie_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "F00_003_Accessory_Tie_01_CLOTH",
					materialPath: "F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/F00_003_01_Accessory_Tie_01_CLOTH.material",
					shaderName: "Giselle/F00_003_Accessory_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_003_Accessory_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_003_Accessory_Tie_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"AccessoryEditor",
					}
				)
			},
			{
				MaterialKey.F00_003_Body_00_SKIN,
				new MaterialPrototypeInfo(
					description: "F00_003_Body_00_SKIN",
					materialPath: "F00/F00_003_01_Body/F00_003_01_Body/F00_003_01_Body_00_SKIN.material",
					shaderName: "Giselle/F00_003_Body_00_SKIN",
					textureAssetPath:	"Giselle/Textures/F00_003_Body_00",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_003_Body_00_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_003_Bottoms_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "F00_003_Bottoms_01_CLOTH",
					materialPath: "F00/F00_003_01_Bottoms/F00_003_01_Bottoms/F00_003_01_Bottoms_01_CLOTH.material",
					shaderName: "Giselle/F00_003_Bottoms_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_003_Bottoms_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_003_Bottoms_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_003_Shoes_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "F00_003_Shoes_01_CLOTH",
					materialPath: "F00/F00_003_01_Shoes/F00_003_01_Shoes/F00_003_01_Shoes_01_CLOTH.material",
					shaderName: "Giselle/F00_003_Shoes_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_003_Shoes_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_003_Shoes_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
			{
				MaterialKey.F00_003_Tops_01_CLOTH,
				new MaterialPrototypeInfo(
					description: "F00_003_Tops_01_CLOTH",
					materialPath: "F00/F00_003_01_Tops/F00_003_01_Tops/F00_003_01_Tops_01_CLOTH.material",
					shaderName: "Giselle/F00_003_Tops_01_CLOTH",
					textureAssetPath:	"Giselle/Textures/F00_003_Tops_01",
					textureGuideAssetPath:	"Giselle/UVGuides/F00_003_Tops_01_uv",
					matcapAssetPath:		"/Matcaps/Matcap_Rim",
					supportedEditors: new[] {
						"ClothingEditor",
					}
				)
			},
		};
	}
}
