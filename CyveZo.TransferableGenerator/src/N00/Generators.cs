/*
 * Builds the N00 body, face, hair, clothing and accessory transferable-group definitions as static
 * readonly fields, all created once when the class is first initialized. Body-shape groups go
 * through the two private CreateBaseBodyTransferableGroupDef overloads, which turn (transferable
 * type, bone edits, extra edits) tuples into TransferableDefs. Clothing groups go through
 * CreateClothingTransferableGroupDef, which bundles a clothing material, an overlay onto the body
 * skin texture and an alpha mask. Texture and material groups are built in two steps: a Definition
 * field first, then a group field that wraps it. Table-set fields map slot indices to
 * resource-path builders and transferable-type lists. The closing properties gather group fields
 * by reflection.
 */
using System;
using System.Collections.Generic;

using Linq = System.Linq;

using UnityEngine.Scripting;
using CyveZo.BaseModel.N00;
using CyveZo.Common;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Draw.TiledBitmap;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;


namespace CyveZo.TransferableGenerator.N00
{
	/// <summary>
	/// Unity's Preserve attribute keeps this type from being removed by managed code stripping.
	/// That matters here because AllBaseBodyTransferableGroupDefs and
	/// MigrationTransferableGroupDefs find the fields through reflection, not through direct
	/// references that the stripper could see.
	/// </summary>
	[Preserve]
	public static class Generators
	{
		/// <summary>
		/// Not marked [Body], so AllBaseBodyTransferableGroupDefs leaves it out, but
		/// MigrationTransferableGroupDefs still includes it. It is the only group here that passes
		/// addBodyParameterReferences: true. The Cast and the Empty call give both sequences the
		/// static type IEnumerable&lt;BoneEditDef&gt;. That makes the tuple array match the
		/// bone-plus-bone overload; without the Cast, new[] would infer BoneEditDef[] and the array
		/// would convert to neither overload.
		/// </summary>
		public static readonly PartTransferableGroupDef fixedPresetTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.FixedPreset",
			"TransferableGroupEditType.N00.Level1.FixedPreset",
			new[]
			{
				(
					"TransferableType.N00.FixedPreset",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2WholeBody_BaseFemale", "baseFemale"),
							BoneEditDef.Create("Level2WholeBody_BaseMale", "baseMale"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
			},
			addBodyParameterReferences: true
		);

		/// <summary>
		/// The [Body] marker is what AllBaseBodyTransferableGroupDefs filters on. Removing it drops
		/// the group from that list without any compile error. The eight bone edits are
		/// concatenated with an empty sequence and passed to BaseBody.Create with
		/// addBodyParameterReferences left false.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef wholeBodyTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.WholeBody",
			"TransferableGroupEditType.N00.Level1.WholeBody",
			new[]
			{
				(
					"TransferableType.N00.Tallness",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2WholeBody_WholeBodyScaleMag", "wholeBodyScaleMag"),
							BoneEditDef.Create("Level2WholeBody_WholeBodyScaleShrink", "wholeBodyScaleShrink"),
							BoneEditDef.Create("Level2WholeBody_FigureHeightNeutral", "figureHeightNeutral"),
							BoneEditDef.Create("Level2WholeBody_FigureHeightFemale", "figureHeightFemale"),
							BoneEditDef.Create("Level2WholeBody_FigureHeightMale", "figureHeightMale"),
							BoneEditDef.Create("Level2WholeBody_FigureSlenderNeutral", "figureSlenderNeutral"),
							BoneEditDef.Create("Level2WholeBody_FigureSlenderFemale", "figureSlenderFemale"),
							BoneEditDef.Create("Level2WholeBody_FigureSlenderMale", "figureSlenderMale"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
			}
		);

		/// <summary>
		/// One transferable with four head bone edits, built through the bone-plus-bone overload
		/// like the whole-body group.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef headTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.Head",
			"TransferableGroupEditType.N00.Level1.Head",
			new[]
			{
				(
					"TransferableType.N00.Head",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2Head_HeadScaleMag", "headScaleMag"),
							BoneEditDef.Create("Level2Head_HeadScaleShrink", "headScaleShrink"),
							BoneEditDef.Create("Level2Head_HeadNarrow", "headNarrow"),
							BoneEditDef.Create("Level2Head_HeadWide", "headWide"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
			}
		);

		/// <summary>
		/// The explicit tuple element type, whose third item is
		/// IEnumerable&lt;BlendShapeEditDef&gt;, selects the second overload, so this group is
		/// built with BaseBody.CreateWithBodyBlendShape rather than BaseBody.Create. The explicit
		/// type also lets the plain BoneEditDef[] convert without a Cast. The blend-shape keys all
		/// name shapes under the body mesh key.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef neckTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.Neck",
			"TransferableGroupEditType.N00.Level1.Neck",
			new (string, IEnumerable<BoneEditDef>, IEnumerable<BlendShapeEditDef>)[]
			{
				(
					"TransferableType.N00.Neck",
					new[]
					{
						BoneEditDef.Create("Level2Head_NeckShort", "neckShort"),
						BoneEditDef.Create("Level2Head_NeckLong", "neckLong"),
					},
					new BlendShapeEditDef[]
					{
						BlendShapeEditDef.Create("Level2Head_NeckAdamsApple", "BlendShape.N00_000_00_Body.AdamsApple"),
						BlendShapeEditDef.Create("Level2Head_NeckNarrowX", "BlendShape.N00_000_00_Body.NeckNarrowX"),
						BlendShapeEditDef.Create("Level2Head_NeckSpreadX", "BlendShape.N00_000_00_Body.NeckSpreadX"),
						BlendShapeEditDef.Create("Level2Head_NeckNarrowZ", "BlendShape.N00_000_00_Body.NeckNarrowZ"),
						BlendShapeEditDef.Create("Level2Head_NeckSpreadZ", "BlendShape.N00_000_00_Body.NeckSpreadZ"),
					}
				),
			}
		);

		/// <summary>
		/// Same blend-shape overload as the neck group: two shoulder bone edits plus a single body
		/// blend shape.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef shoulderTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.Shoulder",
			"TransferableGroupEditType.N00.Level1.Shoulder",
			new (string, IEnumerable<BoneEditDef>, IEnumerable<BlendShapeEditDef>)[]
			{
				(
					"TransferableType.N00.Shoulder",
					new[]
					{
						BoneEditDef.Create("Level2Shoulder_ShoulderBroad", "shoulderBroad"),
						BoneEditDef.Create("Level2Shoulder_ShoulderNarrow", "shoulderNarrow"),
					},
					new[]
					{
						BlendShapeEditDef.Create("Level2Shoulder_ClavicleLow", "BlendShape.N00_000_00_Body.ClavicleLow"),
					}
				),
			}
		);

		/// <summary>
		/// Two arm bone edits, built through the bone-plus-bone overload with no blend shapes.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef armTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.Arm",
			"TransferableGroupEditType.N00.Level1.Arm",
			new[]
			{
				(
					"TransferableType.N00.Arm",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2Arm_ArmShort", "armShort"),
							BoneEditDef.Create("Level2Arm_ArmLong", "armLong"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
			}
		);

		/// <summary>
		/// Four hand and finger bone edits in one transferable.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef handTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.Hand",
			"TransferableGroupEditType.N00.Level1.Hand",
			new[]
			{
				(
					"TransferableType.N00.Hand",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2Hand_HandScaleMag", "handScaleMag"),
							BoneEditDef.Create("Level2Hand_HandScaleShrink", "handScaleShrink"),
							BoneEditDef.Create("Level2Hand_FingerThin", "fingerThin"),
							BoneEditDef.Create("Level2Hand_FingerThick", "fingerThick"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
			}
		);

		/// <summary>
		/// Seven bust bone edits. Both bustScaleShrink and bustScaleShrink2 are listed as separate
		/// entries.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef chestTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.Chest",
			"TransferableGroupEditType.N00.Level1.Chest",
			new[]
			{
				(
					"TransferableType.N00.Breast",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2Breast_BustDown", "bustDown"),
							BoneEditDef.Create("Level2Breast_BustUp", "bustUp"),
							BoneEditDef.Create("Level2Breast_BustOpen", "bustOpen"),
							BoneEditDef.Create("Level2Breast_BustClose", "bustClose"),
							BoneEditDef.Create("Level2Breast_BustScaleMag", "bustScaleMag"),
							BoneEditDef.Create("Level2Breast_BustScaleShrink", "bustScaleShrink"),
							BoneEditDef.Create("Level2Breast_BustScaleShrink2", "bustScaleShrink2"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
			}
		);

		/// <summary>
		/// Two torso bone edits in one transferable.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef torsoTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.Torso",
			"TransferableGroupEditType.N00.Level1.Torso",
			new[]
			{
				(
					"TransferableType.N00.Torso",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2Torso_WaistShort", "waistShort"),
							BoneEditDef.Create("Level2Torso_WaistLong", "waistLong"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
			}
		);

		/// <summary>
		/// Two waist-scale bone edits in one transferable.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef waistTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.Waist",
			"TransferableGroupEditType.N00.Level1.Waist",
			new[]
			{
				(
					"TransferableType.N00.Waist",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2Waist_WaistScaleMag", "waistScaleMag"),
							BoneEditDef.Create("Level2Waist_WaistScaleShrink", "waistScaleShrink"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
			}
		);

		/// <summary>
		/// The only body group with two tuples, so Select yields two TransferableDefs, Leg and
		/// Foot, in that order, inside one group type.
		/// </summary>
		[Body]
		public static readonly PartTransferableGroupDef legTransferableGroupDef = CreateBaseBodyTransferableGroupDef(
			"TransferableGroupType.N00.Level1.Leg",
			"TransferableGroupEditType.N00.Level1.Leg",
			new[]
			{
				(
					"TransferableType.N00.Leg",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2Leg_LegShort", "legShort"),
							BoneEditDef.Create("Level2Leg_LegLong", "legLong"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
				(
					"TransferableType.N00.Foot",
					Linq.Enumerable.Cast<BoneEditDef>(
						new[]
						{
							BoneEditDef.Create("Level2Foot_FootScaleMag", "footScaleMag"),
							BoneEditDef.Create("Level2Foot_FootScaleShrink", "footScaleShrink"),
						}
					),
					Linq.Enumerable.Empty<BoneEditDef>()
				),
			}
		);


		/// <summary>
		/// Shared by the face and body skin definitions and by the eyelid and nose-lighting
		/// overlays. Static field initializers run in textual order, so this field must stay above
		/// every field that uses it, or those fields would receive null.
		/// </summary>
		private static readonly SkinColorModifierValues defaultSkinColorModifierValues = new SkinColorModifierValues(
			Colors.defaultSkinShadowColor,
			Colors.defaultSkinMainColor,
			Colors.defaultSkinHighlightColor,
			false
		);

		/// <summary>
		/// Identical to defaultSkinColorModifierValues except that the final flag is true. Within
		/// this class only the two beta skin definitions use it.
		/// </summary>
		private static readonly SkinColorModifierValues defaultBetaSkinColorModifierValues = new SkinColorModifierValues(
			Colors.defaultSkinShadowColor,
			Colors.defaultSkinMainColor,
			Colors.defaultSkinHighlightColor,
			true
		);

		/// <summary>
		/// One material override value object shared by all four skin definitions. It uses the body
		/// shade colour, black for the third colour, a scale of 1.0f and four false flags. Like the
		/// field above, it must be declared before its users.
		/// </summary>
		private static readonly MaterialOverrideInitialValue defaultSkinMaterialOverrideValue = new MaterialOverrideInitialValue(
			Colors.defaultMaterialColor,
			Colors.defaultBodyMaterialShadeColor,
			UnityEngine.Color.black,
			Colors.defaultMaterialOutlineColor,
			1.0f,
			false,
			false,
			false,
			false
		);

		/// <summary>
		/// Pairs the face skin main and normal-map texture merge keys with a material override on
		/// the face part group's skin submesh. Every edit key uses the "Level1FaceSkin" prefix, so
		/// the material edits, the colour-modifier edits and the two image keys read from the same
		/// family of keys.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Skin.Definition skinFaceDefinition = SpecificCollectionGenerators.Skin.Definition.Create(
			"MergeKey.Texture.N00_Face_Skin",
			"MergeKey.Texture.N00_Face_Skin_nml",
			MaterialOverrideDef.Create(
				"N00/N00_Face.partgroup",
				"MergeKey.Part.N00.Face",
				"SubmeshKey.N00_000_00_Face_00_SKIN"
			),
			defaultSkinMaterialOverrideValue,
			MaterialEditDef.CreateDefaultWithPrefix("Level1FaceSkin"),
			defaultSkinColorModifierValues,
			SkinColorModifierEditDef.CreateDefaultWithPrefix("Level1FaceSkin"),
			"Level1FaceSkin_MainImage",
			"Level1FaceSkin_NormalMapImage"
		);

		/// <summary>
		/// Same arguments as skinFaceDefinition except for the colour modifier values, which come
		/// from defaultBetaSkinColorModifierValues.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Skin.Definition skinBetaFaceDefinition = SpecificCollectionGenerators.Skin.Definition.Create(
			"MergeKey.Texture.N00_Face_Skin",
			"MergeKey.Texture.N00_Face_Skin_nml",
			MaterialOverrideDef.Create(
				"N00/N00_Face.partgroup",
				"MergeKey.Part.N00.Face",
				"SubmeshKey.N00_000_00_Face_00_SKIN"
			),
			defaultSkinMaterialOverrideValue,
			MaterialEditDef.CreateDefaultWithPrefix("Level1FaceSkin"),
			defaultBetaSkinColorModifierValues,
			SkinColorModifierEditDef.CreateDefaultWithPrefix("Level1FaceSkin"),
			"Level1FaceSkin_MainImage",
			"Level1FaceSkin_NormalMapImage"
		);

		/// <summary>
		/// Wraps skinFaceDefinition, which is declared above it, so the value passed is non-null
		/// when this initializer runs. It uses the shared "TransferableGroupEditType.Skin" edit
		/// type, the same one as the body skin group. It carries no [Body] marker, so only
		/// MigrationTransferableGroupDefs picks it up.
		/// </summary>
		public static readonly PartTransferableGroupDef skinFaceTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.FaceSkin",
					SpecificCollectionGenerators.Skin.Create(skinFaceDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.FaceSkin",
			"TransferableGroupEditType.Skin"
		);

		/// <summary>
		/// Body counterpart of skinFaceDefinition. It targets the body skin texture merge keys and
		/// the skin submesh of the body part group, with edit keys under the "Level1BodySkin"
		/// prefix.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Skin.Definition skinBodyDefinition = SpecificCollectionGenerators.Skin.Definition.Create(
			"MergeKey.Texture.N00_Body_Skin",
			"MergeKey.Texture.N00_Body_Skin_nml",
			MaterialOverrideDef.Create(
				"N00/N00_000_00_Body.partgroup",
				"MergeKey.Part.N00.Body",
				"SubmeshKey.N00_000_00_Body_00_SKIN"
			),
			defaultSkinMaterialOverrideValue,
			MaterialEditDef.CreateDefaultWithPrefix("Level1BodySkin"),
			defaultSkinColorModifierValues,
			SkinColorModifierEditDef.CreateDefaultWithPrefix("Level1BodySkin"),
			"Level1BodySkin_MainImage",
			"Level1BodySkin_NormalMapImage"
		);

		/// <summary>
		/// Same arguments as skinBodyDefinition except for the beta colour modifier values.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Skin.Definition skinBetaBodyDefinition = SpecificCollectionGenerators.Skin.Definition.Create(
			"MergeKey.Texture.N00_Body_Skin",
			"MergeKey.Texture.N00_Body_Skin_nml",
			MaterialOverrideDef.Create(
				"N00/N00_000_00_Body.partgroup",
				"MergeKey.Part.N00.Body",
				"SubmeshKey.N00_000_00_Body_00_SKIN"
			),
			defaultSkinMaterialOverrideValue,
			MaterialEditDef.CreateDefaultWithPrefix("Level1BodySkin"),
			defaultBetaSkinColorModifierValues,
			SkinColorModifierEditDef.CreateDefaultWithPrefix("Level1BodySkin"),
			"Level1BodySkin_MainImage",
			"Level1BodySkin_NormalMapImage"
		);

		/// <summary>
		/// Wraps skinBodyDefinition and shares the Skin edit type with the face skin group.
		/// </summary>
		public static readonly PartTransferableGroupDef skinBodyTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.BodySkin",
					SpecificCollectionGenerators.Skin.Create(skinBodyDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.BodySkin",
			"TransferableGroupEditType.Skin"
		);

		/// <summary>
		/// Two transferables in one group. EyePosition uses BaseBody.Create with flag false and
		/// bone edits only. EyeShape uses BaseBody.CreateWithFaceBlendShape, so its single
		/// blend-shape key refers to the face mesh rather than the body mesh.
		/// </summary>
		public static readonly PartTransferableGroupDef eyeSurroundingTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.EyePosition",
					BaseBody.Create(
						new[]
						{
							BoneEditDef.Create("Level2Eye_EyePosUp", "eyePosUp"),
							BoneEditDef.Create("Level2Eye_EyePosDown", "eyePosDown"),
							BoneEditDef.Create("Level2Eye_EyePosIn", "eyePosIn"),
							BoneEditDef.Create("Level2Eye_EyePosOut", "eyePosOut"),
							BoneEditDef.Create("Level2Eye_EyeSizeX", "eyeSizeX"),
							BoneEditDef.Create("Level2Eye_EyeSizeXShrink", "eyeSizeXShrink"),
							BoneEditDef.Create("Level2Eye_EyeSizeY", "eyeSizeY"),
							BoneEditDef.Create("Level2Eye_EyeSizeYShrink", "eyeSizeYShrink"),
							BoneEditDef.Create("Level2Eye_EyeRotateInner", "eyeRotateInner"),
							BoneEditDef.Create("Level2Eye_EyeRotateOuter", "eyeRotateOuter"),
						},
						false
					)
				),
				TransferableDef.Create(
					"TransferableType.N00.EyeShape",
					BaseBody.CreateWithFaceBlendShape(
						new BoneEditDef[]
						{
							BoneEditDef.Create("Level2EyeSurrounding_EyeOutsideDown", "eyeOutsideDown"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeOutsideUp", "eyeOutsideUp"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeCenterDown", "eyeCenterDown"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeCenterUp", "eyeCenterUp"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeInsideDown", "eyeInsideDown"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeInsideUp", "eyeInsideUp"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeShapeFemale", "eyeShapeFemale"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeShapeMale", "eyeShapeMale"),
							BoneEditDef.Create("Level2EyeSurrounding_EyelidStraightUpper", "eyelidStraightUpper"),
							BoneEditDef.Create("Level2EyeSurrounding_EyelidStraightLower", "eyelidStraightLower"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeJitome", "eyeJitome"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeInsideSuppressCurve", "eyeInsideSuppressCurve"),
							BoneEditDef.Create("Level2EyeSurrounding_EyeDrooping", "eyeDrooping"),
						},
						new BlendShapeEditDef[]
						{
							BlendShapeEditDef.Create("Level2EyeSurrounding_EyelashLow", "BlendShape.N00_Face.N00.Eyelash.Low"),
						}
					)
				),
			},
			"TransferableGroupType.N00.Level2.EyeSurrounding",
			"TransferableGroupEditType.N00.Level2.EyeSurrounding"
		);

		/// <summary>
		/// Iris texture and material. The material override targets the iris submesh of the face
		/// part group, and its first two colours are white. The starting image is a transparent
		/// plain 1024x512 bitmap. Unlike the other eye textures, it uses IrisTextureEditDef for its
		/// texture edits.
		/// </summary>
		public static readonly IrisTextureAndMaterial.Definition irisTextureAndMaterialDefinition = IrisTextureAndMaterial.Definition.Create(
			"MergeKey.Texture.N00_EyeIris",
			MaterialOverrideDef.Create(
				"N00/N00_Face.partgroup",
				"MergeKey.Part.N00.Face",
				"SubmeshKey.N00_000_00_EyeIris_00_EYE"
			),
			new MaterialOverrideInitialValue(
				UnityEngine.Color.white,
				UnityEngine.Color.white,
				UnityEngine.Color.black,
				Colors.defaultMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			MaterialEditDef.CreateDefaultWithPrefix("Level3Iris"),
			new ColorableTextureInitialValues(
				Colors.defaultIrisColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(1024, 512), UnityEngine.Color.clear),
				false
			),
			IrisTextureEditDef.CreateDefaultWithPrefix("Level3Iris"),
			TextureModifierPriorities.faceColorPriority
		);

		/// <summary>
		/// Combines a bone-driven iris shape and gaze transferable with the iris
		/// texture-and-material transferable. irisTextureAndMaterialDefinition must therefore be
		/// initialized first, which its earlier declaration guarantees.
		/// </summary>
		public static readonly PartTransferableGroupDef irisTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.IrisShape",
					BaseBody.Create(
						new[]
						{
							BoneEditDef.Create("Level3Iris_EyeIrisScaleXMag", "eyeIrisScaleXMag"),
							BoneEditDef.Create("Level3Iris_EyeIrisScaleXShrink", "eyeIrisScaleXShrink"),
							BoneEditDef.Create("Level3Iris_EyeIrisScaleYMag", "eyeIrisScaleYMag"),
							BoneEditDef.Create("Level3Iris_EyeIrisScaleYShrink", "eyeIrisScaleYShrink"),
							BoneEditDef.Create("Level3Iris_GazeUpward", "gazeUpward"),
							BoneEditDef.Create("Level3Iris_GazeDownward", "gazeDownward"),
							BoneEditDef.Create("Level3Iris_GazeInside", "gazeInside"),
							BoneEditDef.Create("Level3Iris_GazeOutside", "gazeOutside"),
						},
						false
					)
				),
				TransferableDef.Create(
					"TransferableType.N00.IrisPosition",
					IrisTextureAndMaterial.Create(irisTextureAndMaterialDefinition)
				),
			},
			"TransferableGroupType.N00.Level3.Iris",
			"TransferableGroupEditType.N00.Level3.Iris"
		);

		/// <summary>
		/// Eye-white texture and material. Its plain 1024x512 starting image is white rather than
		/// transparent, unlike the iris and highlight images.
		/// </summary>
		public static readonly ColorableTextureAndMaterial.Definition eyeWhiteColorableTextureAndMaterialDefinition = ColorableTextureAndMaterial.Definition.Create(
			"MergeKey.Texture.N00_EyeWhite",
			MaterialOverrideDef.Create(
				"N00/N00_Face.partgroup",
				"MergeKey.Part.N00.Face",
				"SubmeshKey.N00_000_00_EyeWhite_00_EYE"
			),
			new MaterialOverrideInitialValue(
				UnityEngine.Color.white,
				UnityEngine.Color.white,
				UnityEngine.Color.black,
				Colors.defaultMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			MaterialEditDef.CreateDefaultWithPrefix("Level3EyeWhite"),
			new ColorableTextureInitialValues(
				Colors.defaultEyeWhiteColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(1024, 512), UnityEngine.Color.white),
				false
			),
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level3EyeWhite"),
			TextureModifierPriorities.faceColorPriority
		);

		/// <summary>
		/// Single texture transferable. Its edit type is "TransferableGroupEditType.None", which it
		/// shares with the eye-highlight and safety groups.
		/// </summary>
		public static readonly PartTransferableGroupDef eyeWhiteTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.EyeWhiteTexture",
					ColorableTextureAndMaterial.Create(eyeWhiteColorableTextureAndMaterialDefinition)
				),
			},
			"TransferableGroupType.N00.Level3.EyeWhite",
			"TransferableGroupEditType.None"
		);

		/// <summary>
		/// Eye-highlight texture and material on the face part group's highlight submesh, starting
		/// from a transparent 1024x512 image.
		/// </summary>
		public static readonly ColorableTextureAndMaterial.Definition eyeHighlightColorableTextureAndMaterialDefinition = ColorableTextureAndMaterial.Definition.Create(
			"MergeKey.Texture.N00_EyeHighlight",
			MaterialOverrideDef.Create(
				"N00/N00_Face.partgroup",
				"MergeKey.Part.N00.Face",
				"SubmeshKey.N00_000_00_EyeHighlight_00_EYE"
			),
			new MaterialOverrideInitialValue(
				UnityEngine.Color.white,
				UnityEngine.Color.white,
				UnityEngine.Color.black,
				Colors.defaultMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			MaterialEditDef.CreateDefaultWithPrefix("Level3EyeHighlight"),
			new ColorableTextureInitialValues(
				Colors.defaultEyeHighlightColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(1024, 512), UnityEngine.Color.clear),
				false
			),
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level3EyeHighlight"),
			TextureModifierPriorities.faceColorPriority
		);

		/// <summary>
		/// Wraps the highlight definition and uses the None edit type.
		/// </summary>
		public static readonly PartTransferableGroupDef eyeHighlightTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.EyeHighlightTexture",
					ColorableTextureAndMaterial.Create(eyeHighlightColorableTextureAndMaterialDefinition)
				),
			},
			"TransferableGroupType.N00.Level3.EyeHighlight",
			"TransferableGroupEditType.None"
		);

		/// <summary>
		/// Built with ColorableOverlayTextureAndMaterial rather than ColorableTextureAndMaterial,
		/// and it starts from a transparent 1024x256 image. Its texture merge key
		/// "MergeKey.Texture.N00_Eyeline" is also the target of eyelidSkinOverlayDefinition.
		/// </summary>
		public static readonly ColorableOverlayTextureAndMaterial.Definition eyelineColorableTextureAndMaterialDefinition = ColorableOverlayTextureAndMaterial.Definition.Create(
			"MergeKey.Texture.N00_Eyeline",
			MaterialOverrideDef.Create(
				"N00/N00_Face.partgroup",
				"MergeKey.Part.N00.Face",
				"SubmeshKey.N00_000_00_FaceEyeline_00_FACE"
			),
			new MaterialOverrideInitialValue(
				UnityEngine.Color.white,
				UnityEngine.Color.white,
				UnityEngine.Color.black,
				Colors.defaultMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			MaterialEditDef.CreateDefaultWithPrefix("Level2Eyeline"),
			new ColorableTextureInitialValues(
				Colors.defaultEyelineColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(1024, 256), UnityEngine.Color.clear),
				false
			),
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level2Eyeline"),
			TextureModifierPriorities.faceColorPriority
		);

		/// <summary>
		/// Single overlay transferable with its own eyeline edit type.
		/// </summary>
		public static readonly PartTransferableGroupDef eyelineTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.Eyeline",
					ColorableOverlayTextureAndMaterial.Create(eyelineColorableTextureAndMaterialDefinition)
				),
			},
			"TransferableGroupType.N00.Level2.Eyeline",
			"TransferableGroupEditType.N00.Level2.Eyeline"
		);

		/// <summary>
		/// Eyelash texture and material on the eyelash submesh, starting from a transparent
		/// 1024x256 image.
		/// </summary>
		public static readonly ColorableTextureAndMaterial.Definition eyelashColorableTextureAndMaterialDefinition = ColorableTextureAndMaterial.Definition.Create(
			"MergeKey.Texture.N00_Eyelash",
			MaterialOverrideDef.Create(
				"N00/N00_Face.partgroup",
				"MergeKey.Part.N00.Face",
				"SubmeshKey.N00_000_00_FaceEyelash_00_FACE"
			),
			new MaterialOverrideInitialValue(
				UnityEngine.Color.white,
				UnityEngine.Color.white,
				UnityEngine.Color.black,
				Colors.defaultMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			MaterialEditDef.CreateDefaultWithPrefix("Level2Eyelash"),
			new ColorableTextureInitialValues(
				Colors.defaultEyelashColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(1024, 256), UnityEngine.Color.clear),
				false
			),
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level2Eyelash"),
			TextureModifierPriorities.faceColorPriority
		);

		/// <summary>
		/// Wraps the eyelash definition. The eyelash blend shape itself sits in the EyeShape
		/// transferable of eyeSurroundingTransferableGroupDef, not here.
		/// </summary>
		public static readonly PartTransferableGroupDef eyelashTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.Eyelash",
					ColorableTextureAndMaterial.Create(eyelashColorableTextureAndMaterialDefinition)
				),
			},
			"TransferableGroupType.N00.Level2.Eyelash",
			"TransferableGroupEditType.N00.Level2.Eyelash"
		);

		/// <summary>
		/// Eyebrow texture and material on the brow submesh, starting from a transparent 1024x256
		/// image, with edit keys under the "Level1Eyebrow" prefix.
		/// </summary>
		public static readonly ColorableTextureAndMaterial.Definition eyebrowColorableTextureAndMaterialDefinition = ColorableTextureAndMaterial.Definition.Create(
			"MergeKey.Texture.N00_Eyebrow",
			MaterialOverrideDef.Create(
				"N00/N00_Face.partgroup",
				"MergeKey.Part.N00.Face",
				"SubmeshKey.N00_000_00_FaceBrow_00_FACE"
			),
			new MaterialOverrideInitialValue(
				UnityEngine.Color.white,
				UnityEngine.Color.white,
				UnityEngine.Color.black,
				Colors.defaultMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			MaterialEditDef.CreateDefaultWithPrefix("Level1Eyebrow"),
			new ColorableTextureInitialValues(
				Colors.defaultEyebrowColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(1024, 256), UnityEngine.Color.clear),
				false
			),
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Eyebrow"),
			TextureModifierPriorities.faceColorPriority
		);

		/// <summary>
		/// Pairs sixteen eyebrow bone edits (BaseBody.Create, flag false) with the eyebrow texture
		/// transferable. The bone edit keys share the "Level1Eyebrow" prefix with the texture
		/// definition's edit keys.
		/// </summary>
		public static readonly PartTransferableGroupDef eyebrowTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.EyebrowPosition",
					BaseBody.Create(
						new[]
						{
							BoneEditDef.Create("Level1Eyebrow_EyebrowUp", "eyebrowUp"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowDown", "eyebrowDown"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowGather", "eyebrowGather"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowSeparate", "eyebrowSeparate"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowRise", "eyebrowRise"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowDrooping", "eyebrowDrooping"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowShapeFemale", "eyebrowShapeFemale"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowShapeMale", "eyebrowShapeMale"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowForward", "eyebrowForward"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowBackward", "eyebrowBackward"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowRotateInner", "eyebrowRotateInner"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowRotateOuter", "eyebrowRotateOuter"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowSizeYShrink", "eyebrowSizeYShrink"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowSizeY", "eyebrowSizeY"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowSizeXShrink", "eyebrowSizeXShrink"),
							BoneEditDef.Create("Level1Eyebrow_EyebrowSizeX", "eyebrowSizeX"),
						},
						false
					)
				),
				TransferableDef.Create(
					"TransferableType.N00.EyebrowTexture",
					ColorableTextureAndMaterial.Create(eyebrowColorableTextureAndMaterialDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.Eyebrow",
			"TransferableGroupEditType.N00.Level1.Eyebrow"
		);

		/// <summary>
		/// A skin-coloured overlay whose target merge key is the eyeline texture, not the face skin
		/// texture. It reuses the default skin colour values and is ordered by
		/// eyelidSkinOverlayPriority. The image key and the disable-flag key are given explicitly,
		/// not derived from a prefix.
		/// </summary>
		public static readonly SpecificCollectionGenerators.SkinOverlay.Definition eyelidSkinOverlayDefinition = SpecificCollectionGenerators.SkinOverlay.Definition.Create(
			"MergeKey.Texture.N00_Eyeline",
			SkinColorModifierEditDef.CreateDefaultWithPrefix("Level2Eyelid"),
			defaultSkinColorModifierValues,
			"Level2Eyelid_MainImage",
			"Level2Eyelid_OverlayColorDisableFlag",
			TextureModifierPriorities.eyelidSkinOverlayPriority
		);

		/// <summary>
		/// Wraps the eyelid overlay. Its transferable type is the one listed at slot 5 of
		/// eyeSetTransferableGroupDef.
		/// </summary>
		public static readonly PartTransferableGroupDef eyelidTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.Eyelid",
					SpecificCollectionGenerators.SkinOverlay.Create(eyelidSkinOverlayDefinition)
				),
			},
			"TransferableGroupType.N00.Level2.Eyelid",
			"TransferableGroupEditType.N00.Level2.Eyelid"
		);

		/// <summary>
		/// Single bone-only nose transferable built with BaseBody.Create and flag false.
		/// </summary>
		public static readonly PartTransferableGroupDef noseTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.Nose",
					BaseBody.Create(
						new[]
						{
							BoneEditDef.Create("Level2Nose_NoseDown", "noseDown"),
							BoneEditDef.Create("Level2Nose_NoseUp", "noseUp"),
							BoneEditDef.Create("Level2Nose_NoseWide", "noseWide"),
							BoneEditDef.Create("Level2Nose_NoseBig", "noseBig"),
							BoneEditDef.Create("Level2Nose_NoseSmall", "noseSmall"),
							BoneEditDef.Create("Level2Nose_NoseShapeFemale", "noseShapeFemale"),
							BoneEditDef.Create("Level2Nose_NoseShapeMale", "noseShapeMale"),
							BoneEditDef.Create("Level2Nose_NoseRootLow", "noseRootLow"),
							BoneEditDef.Create("Level2Nose_NoseCurve", "noseCurve"),
							BoneEditDef.Create("Level2Nose_NoseBridgeNarrow", "noseBridgeNarrow"),
							BoneEditDef.Create("Level2Nose_NoseBridgeWide", "noseBridgeWide"),
							BoneEditDef.Create("Level2Nose_NoseWingNarrow", "noseWingNarrow"),
							BoneEditDef.Create("Level2Nose_NoseWingWide", "noseWingWide"),
							BoneEditDef.Create("Level2Nose_NoseBottomUp", "noseBottomUp"),
							BoneEditDef.Create("Level2Nose_NoseBottomDown", "noseBottomDown"),
							BoneEditDef.Create("Level2Nose_NoseBottomForward", "noseBottomForward"),
							BoneEditDef.Create("Level2Nose_NoseBottomBackward", "noseBottomBackward"),
							BoneEditDef.Create("Level2Nose_NoseWholeUp", "noseWholeUp"),
							BoneEditDef.Create("Level2Nose_NoseWholeDown", "noseWholeDown"),
						},
						false
					)
				),
			},
			"TransferableGroupType.N00.Level1.Nose",
			"TransferableGroupEditType.N00.Level1.Nose"
		);

		/// <summary>
		/// Skin-coloured overlay drawn onto the face skin texture, ordered by
		/// noseLightingOverlayPriority.
		/// </summary>
		public static readonly SpecificCollectionGenerators.SkinOverlay.Definition noseLightingSkinOverlayDefinition = SpecificCollectionGenerators.SkinOverlay.Definition.Create(
			"MergeKey.Texture.N00_Face_Skin",
			SkinColorModifierEditDef.CreateDefaultWithPrefix("Level1NoseLighting"),
			defaultSkinColorModifierValues,
			"Level1NoseLighting_MainImage",
			"Level1NoseLighting_OverlayColorDisableFlag",
			TextureModifierPriorities.noseLightingOverlayPriority
		);

		/// <summary>
		/// Wraps the nose-lighting overlay. Its transferable type appears in the type list at the
		/// NoseLighting slot of faceSetTransferableGroupDef.
		/// </summary>
		public static readonly PartTransferableGroupDef noseLightingTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.NoseLighting",
					SpecificCollectionGenerators.SkinOverlay.Create(noseLightingSkinOverlayDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.NoseLighting",
			"TransferableGroupEditType.N00.Level1.NoseLighting"
		);

		/// <summary>
		/// Mouth texture and material. Its colour is gray and its final
		/// ColorableTextureInitialValues flag is true, whereas the eye and eyebrow textures pass
		/// false.
		/// </summary>
		public static readonly ColorableTextureAndMaterial.Definition mouthColorableTextureAndMaterialDef = ColorableTextureAndMaterial.Definition.Create(
			"MergeKey.Texture.N00_Mouth",
			MaterialOverrideDef.Create(
				"N00/N00_Face.partgroup",
				"MergeKey.Part.N00.Face",
				"SubmeshKey.N00_000_00_FaceMouth_00_FACE"
			),
			new MaterialOverrideInitialValue(
				UnityEngine.Color.white,
				UnityEngine.Color.white,
				UnityEngine.Color.black,
				Colors.defaultMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			MaterialEditDef.CreateDefaultWithPrefix("Level1Mouth"),
			new ColorableTextureInitialValues(
				UnityEngine.Color.gray,
				SourceImage.CreatePlainImageCreator(new BitmapSize(1024, 256), UnityEngine.Color.clear),
				true
			),
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Mouth"),
			TextureModifierPriorities.faceColorPriority
		);

		/// <summary>
		/// MouthShape combines ten mouth bone edits with face blend shapes for fang skin, teeth and
		/// lips through CreateWithFaceBlendShape. The group also carries a second transferable for
		/// the mouth texture.
		/// </summary>
		public static readonly PartTransferableGroupDef mouthTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.MouthShape",
					BaseBody.CreateWithFaceBlendShape(
						new BoneEditDef[]
						{
							BoneEditDef.Create("Level2Mouth_MouthDown", "mouthDown"),
							BoneEditDef.Create("Level2Mouth_MouthUp", "mouthUp"),
							BoneEditDef.Create("Level2Mouth_MouthNarrow", "mouthNarrow"),
							BoneEditDef.Create("Level2Mouth_MouthWide", "mouthWide"),
							BoneEditDef.Create("Level2Mouth_MouthCornerUp", "mouthCornerUp"),
							BoneEditDef.Create("Level2Mouth_MouthCornerDown", "mouthCornerDown"),
							BoneEditDef.Create("Level2Mouth_MouthShapeFemale", "mouthShapeFemale"),
							BoneEditDef.Create("Level2Mouth_MouthShapeMale", "mouthShapeMale"),
							BoneEditDef.Create("Level2Mouth_MouthBackward", "mouthBackward"),
							BoneEditDef.Create("Level2Mouth_MouthForward", "mouthForward"),
						},
						new BlendShapeEditDef[]
						{
							BlendShapeEditDef.Create("Level2Mouth_MouthSkinFung", "BlendShape.N00_Face.N00.Mouth.SkinFung"),
							BlendShapeEditDef.Create("Level2Mouth_MouthSkinFungR", "BlendShape.N00_Face.N00.Mouth.SkinFungR"),
							BlendShapeEditDef.Create("Level2Mouth_MouthSkinFungL", "BlendShape.N00_Face.N00.Mouth.SkinFungL"),

							BlendShapeEditDef.Create("Level2Mouth_ToothHide", "BlendShape.N00_Face.N00.Tooth.Hide"),
							BlendShapeEditDef.Create("Level2Mouth_ToothHideLower", "BlendShape.N00_Face.N00.Tooth.HideLower"),
							BlendShapeEditDef.Create("Level2Mouth_ToothHideUpper", "BlendShape.N00_Face.N00.Tooth.HideUpper"),
							BlendShapeEditDef.Create("Level2Mouth_ToothFung1", "BlendShape.N00_Face.N00.Tooth.Fung1"),
							BlendShapeEditDef.Create("Level2Mouth_ToothFung1Lower", "BlendShape.N00_Face.N00.Tooth.Fung1Lower"),
							BlendShapeEditDef.Create("Level2Mouth_ToothFung1Upper", "BlendShape.N00_Face.N00.Tooth.Fung1Upper"),
							BlendShapeEditDef.Create("Level2Mouth_ToothFung2", "BlendShape.N00_Face.N00.Tooth.Fung2"),
							BlendShapeEditDef.Create("Level2Mouth_ToothFung2Lower", "BlendShape.N00_Face.N00.Tooth.Fung2Lower"),
							BlendShapeEditDef.Create("Level2Mouth_ToothFung2Upper", "BlendShape.N00_Face.N00.Tooth.Fung2Upper"),
							BlendShapeEditDef.Create("Level2Mouth_ToothFung3", "BlendShape.N00_Face.N00.Tooth.Fung3"),
							BlendShapeEditDef.Create("Level2Mouth_ToothFung3Lower", "BlendShape.N00_Face.N00.Tooth.Fung3Lower"),
							BlendShapeEditDef.Create("Level2Mouth_ToothFung3Upper", "BlendShape.N00_Face.N00.Tooth.Fung3Upper"),
							BlendShapeEditDef.Create("Level2Mouth_ToothShort", "BlendShape.N00_Face.N00.Tooth.Short"),
							BlendShapeEditDef.Create("Level2Mouth_ToothShortLower", "BlendShape.N00_Face.N00.Tooth.ShortLower"),
							BlendShapeEditDef.Create("Level2Mouth_ToothShortUpper", "BlendShape.N00_Face.N00.Tooth.ShortUpper"),

							BlendShapeEditDef.Create("Level2Mouth_LipsFlat", "BlendShape.N00_Face.N00.Lips.Flat"),

							BlendShapeEditDef.Create("Level2Mouth_LipsThick1Upper", "BlendShape.N00_Face.N00.Lips.Thick1Upper"),
							BlendShapeEditDef.Create("Level2Mouth_LipsThick1Lower", "BlendShape.N00_Face.N00.Lips.Thick1Lower"),

							BlendShapeEditDef.Create("Level2Mouth_LipsThick2Upper", "BlendShape.N00_Face.N00.Lips.Thick2Upper"),
							BlendShapeEditDef.Create("Level2Mouth_LipsThick2Lower", "BlendShape.N00_Face.N00.Lips.Thick2Lower"),
						}
					)
				),
				TransferableDef.Create(
					"TransferableType.N00.MouthTexture",
					ColorableTextureAndMaterial.Create(mouthColorableTextureAndMaterialDef)
				),
			},
			"TransferableGroupType.N00.Level1.Mouth",
			"TransferableGroupEditType.N00.Level1.Mouth"
		);

		/// <summary>
		/// Uses BaseBody.CreateWithEarBlendShape, so its single blend-shape key refers to the ear
		/// mesh rather than the face or body mesh.
		/// </summary>
		public static readonly PartTransferableGroupDef earTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.Ear",
					BaseBody.CreateWithEarBlendShape(
						new[]
						{
							BoneEditDef.Create("Level2Ear_EarScaleMag", "earScaleMag"),
							BoneEditDef.Create("Level2Ear_EarScaleShrink", "earScaleShrink"),
							BoneEditDef.Create("Level2Ear_EarTipUp", "earTipUp"),
							BoneEditDef.Create("Level2Ear_EarTipWide", "earTipWide"),
							BoneEditDef.Create("Level2Ear_EarTipDown", "earTipDown"),
							BoneEditDef.Create("Level2Ear_EarStandUp", "earStandUp"),
							BoneEditDef.Create("Level2Ear_EarLieDown", "earLieDown"),
							BoneEditDef.Create("Level2Ear_EarRound", "earRound"),
						},
						new[]
						{
							BlendShapeEditDef.Create("Level2Ear_EarOff", "BlendShape.N00_Ear.Off"),
						}
					)
				),
			},
			"TransferableGroupType.N00.Level1.Ear",
			"TransferableGroupEditType.N00.Level1.Ear"
		);

		/// <summary>
		/// Twenty-two face-contour bone edits plus one face-mesh blend shape, all in one
		/// transferable.
		/// </summary>
		public static readonly PartTransferableGroupDef faceShapeTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.FaceShape",
					BaseBody.CreateWithFaceBlendShape(
						new[]
						{
							BoneEditDef.Create("Level2FaceContour_FacelineDown", "facelineDown"),
							BoneEditDef.Create("Level2FaceContour_FacelineUp", "facelineUp"),
							BoneEditDef.Create("Level2FaceContour_MandibleSize", "mandibleSize"),
							BoneEditDef.Create("Level2FaceContour_FacelineForward", "facelineForward"),
							BoneEditDef.Create("Level2FaceContour_FacelineBackward", "facelineBackward"),
							BoneEditDef.Create("Level2FaceContour_ChinSlim", "chinSlim"),
							BoneEditDef.Create("Level2FaceContour_ChinUp", "chinUp"),
							BoneEditDef.Create("Level2FaceContour_ChinRoundness", "chinRoundness"),
							BoneEditDef.Create("Level2FaceContour_ChinSharp", "chinSharp"),
							BoneEditDef.Create("Level2FaceContour_SinciputDown", "sinciputDown"),
							BoneEditDef.Create("Level2FaceContour_SinciputUp", "sinciputUp"),

							BoneEditDef.Create("Level2FaceContour_FaceMale", "faceMale"),
							BoneEditDef.Create("Level2FaceContour_FaceFemale", "faceFemale"),
							BoneEditDef.Create("Level2FaceContour_ChinOutlineFemale", "chinOutlineFemale"),
							BoneEditDef.Create("Level2FaceContour_ChinOutlineMale", "chinOutlineMale"),
							BoneEditDef.Create("Level2FaceContour_ChinFullCheeked", "chinFullCheeked"),
							BoneEditDef.Create("Level2FaceContour_ChinJawBackward", "chinJawBackward"),
							BoneEditDef.Create("Level2FaceContour_ChinJawForward", "chinJawForward"),
							BoneEditDef.Create("Level2FaceContour_ChinRound", "chinRound"),
							BoneEditDef.Create("Level2FaceContour_HeadShapeFemale", "headShapeFemale"),
							BoneEditDef.Create("Level2FaceContour_HeadShapeMale", "headShapeMale"),
							BoneEditDef.Create("Level2FaceContour_ChinDown", "chinDown"),
						},
						new[]
						{
							BlendShapeEditDef.Create("Level2FaceContour_FaceRound", "BlendShape.N00_Face.N00.Face.Round"),
						}
					)
				),
			},
			"TransferableGroupType.N00.Level1.FaceShape",
			"TransferableGroupEditType.N00.Level1.FaceShape"
		);

		/// <summary>
		/// Clothing groups differ only in overlay priority, transferable type, group type and the
		/// socks-mesh flag; everything else comes from CreateClothingTransferableGroupDef.
		/// </summary>
		public static readonly ClothingTransferableGroupDef topsTransferableGroupDef = CreateClothingTransferableGroupDef(
			TextureModifierPriorities.topsSkinOverlayPriority,
			"TransferableType.N00.Tops",
			"TransferableGroupType.N00.Level1.Tops",
			false
		);

		/// <summary>
		/// Bottoms use their own overlay priority and no socks mesh override.
		/// </summary>
		public static readonly ClothingTransferableGroupDef bottomsTransferableGroupDef = CreateClothingTransferableGroupDef(
				TextureModifierPriorities.bottomsSkinOverlayPriority,
				"TransferableType.N00.Bottoms",
				"TransferableGroupType.N00.Level1.Bottoms",
				false
			);

		/// <summary>
		/// Onepiece clothing with its own overlay priority.
		/// </summary>
		public static readonly ClothingTransferableGroupDef onepieceTransferableGroupDef = CreateClothingTransferableGroupDef(
			TextureModifierPriorities.onepieceSkinOverlayPriority,
			"TransferableType.N00.Onepiece",
			"TransferableGroupType.N00.Level1.Onepiece",
			false
		);

		/// <summary>
		/// Shoes with their own overlay priority. The foot mesh override is not enabled here.
		/// </summary>
		public static readonly ClothingTransferableGroupDef shoesTransferableGroupDef = CreateClothingTransferableGroupDef(
			TextureModifierPriorities.shoesSkinOverlayPriority,
			"TransferableType.N00.Shoes",
			"TransferableGroupType.N00.Level1.Shoes",
			false
		);

		/// <summary>
		/// Neck and arm accessories share accessorySkinOverlayPriority, so neither is ordered
		/// before the other by that value.
		/// </summary>
		public static readonly ClothingTransferableGroupDef accessoryNeckTransferableGroupDef = CreateClothingTransferableGroupDef(
			TextureModifierPriorities.accessorySkinOverlayPriority,
			"TransferableType.N00.NeckAccessory",
			"TransferableGroupType.N00.Level1.NeckAccessory",
			false
		);

		/// <summary>
		/// Same priority as the neck accessory, with its own transferable and group types.
		/// </summary>
		public static readonly ClothingTransferableGroupDef accessoryArmTransferableGroupDef = CreateClothingTransferableGroupDef(
			TextureModifierPriorities.accessorySkinOverlayPriority,
			"TransferableType.N00.ArmAccessory",
			"TransferableGroupType.N00.Level1.ArmAccessory",
			false
		);

		/// <summary>
		/// The only clothing group that passes true for enableSocksMesh, so only its template
		/// overlay receives the foot mesh override info.
		/// </summary>
		public static readonly ClothingTransferableGroupDef socksTransferableGroupDef = CreateClothingTransferableGroupDef(
			TextureModifierPriorities.socksOverlayPriority,
			"TransferableType.N00.Socks",
			"TransferableGroupType.N00.Level1.Socks",
			true
		);

		/// <summary>
		/// Inner top with its own overlay priority.
		/// </summary>
		public static readonly ClothingTransferableGroupDef innerTopTransferableGroupDef = CreateClothingTransferableGroupDef(
			TextureModifierPriorities.innerTopOverlayPriority,
			"TransferableType.N00.InnerTop",
			"TransferableGroupType.N00.Level1.InnerTop",
			false
		);

		/// <summary>
		/// Inner bottom with its own overlay priority.
		/// </summary>
		public static readonly ClothingTransferableGroupDef innerBottomTransferableGroupDef = CreateClothingTransferableGroupDef(
			TextureModifierPriorities.innerBottomOverlayPriority,
			"TransferableType.N00.InnerBottom",
			"TransferableGroupType.N00.Level1.InnerBottom",
			false
		);

		/// <summary>
		/// Merges each tuple's two bone-edit sequences into one with Concat and builds a BaseBody
		/// per tuple, passing the same addBodyParameterReferences to all of them. For wholeBody
		/// that is eight edits concatenated with an empty sequence, giving eight. The three
		/// trailing arguments are empty string arrays.
		/// </summary>
		private static PartTransferableGroupDef CreateBaseBodyTransferableGroupDef(
			string transferableGroupType,
			string transferableGroupEditType,
			IEnumerable<(string, IEnumerable<BoneEditDef>, IEnumerable<BoneEditDef>)> baseBodyDefs,
			bool addBodyParameterReferences = false
		)
		{
			// Select is deferred: TransferableDef.Create and BaseBody.Create run for each tuple
			// only when PartTransferableGroupDef.Create enumerates the sequence, and they run
			// again if it is enumerated more than once.
			return PartTransferableGroupDef.Create(
				Linq.Enumerable.Select(
					baseBodyDefs,
					baseBodyDef => TransferableDef.Create(
						baseBodyDef.Item1,
						BaseBody.Create(
							Linq.Enumerable.Concat(baseBodyDef.Item2, baseBodyDef.Item3),
							addBodyParameterReferences
						)
					)
				),
				transferableGroupType,
				transferableGroupEditType,
				new string[0],
				new string[0],
				new string[0]
			);
		}

		/// <summary>
		/// Chosen by tuples whose third item is typed as blend-shape edits. Each tuple becomes a
		/// BaseBody built with the body-mesh blend-shape factory. This overload has no
		/// addBodyParameterReferences parameter.
		/// </summary>
		private static PartTransferableGroupDef CreateBaseBodyTransferableGroupDef(
			string transferableGroupType,
			string transferableGroupEditType,
			IEnumerable<(string, IEnumerable<BoneEditDef>, IEnumerable<BlendShapeEditDef>)> baseBodyDefs
		)
		{
			// Same deferred Select pattern as the bone-plus-bone overload. Here the bone and
			// blend-shape sequences are passed separately instead of being concatenated.
			return PartTransferableGroupDef.Create(
				Linq.Enumerable.Select(
					baseBodyDefs,
					baseBodyDef => TransferableDef.Create(
						baseBodyDef.Item1,
						BaseBody.CreateWithBodyBlendShape(baseBodyDef.Item2, baseBodyDef.Item3)
					)
				),
				transferableGroupType,
				transferableGroupEditType,
				new string[0],
				new string[0],
				new string[0]
			);
		}

		/// <summary>
		/// Builds every clothing group from three definitions. The clothing material and texture
		/// start from a 2048x2048 white image. A template overlay draws onto the body skin texture
		/// at the caller's priority. An alpha mask, also on the body skin texture, starts from a
		/// white 2048x2048 image.
		/// </summary>
		private static ClothingTransferableGroupDef CreateClothingTransferableGroupDef(
			int overlayPriority,
			string primaryTransferableType,
			string transferableGroupType,
			bool enableSocksMesh = false
		)
		{
			// The explicit nullable cast gives both branches of the conditional a common type, so
			// null can stand for "no mesh override" when enableSocksMesh is false.
			var socksMeshInfo = enableSocksMesh
				? (SpecificCollectionGenerators.TemplateOverlay.MeshOverrideInfo?)new SpecificCollectionGenerators.TemplateOverlay.MeshOverrideInfo()
				{
					// The override pairs a mesh override key for the foot with a socks flag. Both
					// are passed to the template overlay and nowhere else in this class.
					key = "MeshOverrideKey.N00.Foot",
					flag = "MeshOverrideFlag.N00.Socks",
				}
				: null;

			// The clothing material uses the clothing shade colour rather than the body shade
			// colour used by the skin material. All clothing groups share the
			// "TransferableGroupEditType.N00.Level1.Clothing" edit type.
			return ClothingTransferableGroupDef.Create(
				SpecificCollectionGenerators.Clothing.Definition.Create(
					MaterialEditDef.CreateDefaultWithPrefix("Level1Clothing"),
					new MaterialOverrideInitialValue(
						Colors.defaultMaterialColor,
						Colors.defaultClothingMaterialShadeColor,
						UnityEngine.Color.black,
						Colors.defaultMaterialOutlineColor,
						1.0f,
						false,
						false,
						false,
						false
					),
					ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Clothing"),
					new ColorableTextureInitialValues(
						UnityEngine.Color.gray,
						SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), UnityEngine.Color.white),
						true
					),
					TextureModifierPriorities.clothingColorPriority
				),
				CyveZo.TransferableGenerator.SpecificCollectionGenerators.TemplateOverlay.Definition.Create(
					"MergeKey.Texture.N00_Body_Skin",
					ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Clothing_Overlay"),
					new ColorableTextureInitialValues(
						UnityEngine.Color.gray,
						SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), UnityEngine.Color.white),
						true
					),
					overlayPriority,
					socksMeshInfo
				),
				CyveZo.TransferableGenerator.SpecificCollectionGenerators.AlphaMask.Definition.Create(
					"MergeKey.Texture.N00_Body_Skin",
					"Level1Clothing_AlphaMask_MainImage",
					"Level1Clothing_AlphaMask_DisableFlag",
					SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), UnityEngine.Color.white)
				),
				primaryTransferableType,
				transferableGroupType,
				"TransferableGroupEditType.N00.Level1.Clothing"
			);
		}

		/// <summary>
		/// Overlay on the face skin texture with a transparent 2048x2048 starting image, coloured
		/// by the default mouth-line colour.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Overlay.Definition mouthLineOverlayDefinition = SpecificCollectionGenerators.Overlay.Definition.Create(
			"MergeKey.Texture.N00_Face_Skin",
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1MouthLine"),
			new ColorableTextureInitialValues(
				Colors.defaultMouthLineColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), UnityEngine.Color.clear),
				false
			),
			TextureModifierPriorities.mouthLineOverlayPriority
		);

		/// <summary>
		/// Wraps the mouth-line overlay. Its transferable type is listed at the MouthLine slot of
		/// faceSetTransferableGroupDef.
		/// </summary>
		public static readonly PartTransferableGroupDef mouthLineTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.MouthLine",
					SpecificCollectionGenerators.Overlay.Create(mouthLineOverlayDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.MouthLine",
			"TransferableGroupEditType.N00.Level1.MouthLine"
		);

		/// <summary>
		/// Cheek overlay on the face skin texture. It is built the same way as the mouth line, with
		/// its own colour and priority.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Overlay.Definition cheekOverlayDefinition = SpecificCollectionGenerators.Overlay.Definition.Create(
			"MergeKey.Texture.N00_Face_Skin",
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Cheek"),
			new ColorableTextureInitialValues(
				Colors.defaultCheekColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), UnityEngine.Color.clear),
				false
			),
			TextureModifierPriorities.cheekOverlayPriority
		);

		/// <summary>
		/// Wraps the cheek overlay.
		/// </summary>
		public static readonly PartTransferableGroupDef cheekTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.Cheek",
					SpecificCollectionGenerators.Overlay.Create(cheekOverlayDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.Cheek",
			"TransferableGroupEditType.N00.Level1.Cheek"
		);

		/// <summary>
		/// Face paint starts gray with the final flag true, unlike the cheek and lip overlays,
		/// which start from their own default colours with false.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Overlay.Definition facePaintOverlayDefinition = SpecificCollectionGenerators.Overlay.Definition.Create(
			"MergeKey.Texture.N00_Face_Skin",
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1FacePaint"),
			new ColorableTextureInitialValues(
				UnityEngine.Color.gray,
				SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), UnityEngine.Color.clear),
				true
			),
			TextureModifierPriorities.facePaintOverlayPriority
		);

		/// <summary>
		/// Wraps the face-paint overlay.
		/// </summary>
		public static readonly PartTransferableGroupDef facePaintTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.FacePaint",
					SpecificCollectionGenerators.Overlay.Create(facePaintOverlayDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.FacePaint",
			"TransferableGroupEditType.N00.Level1.FacePaint"
		);

		/// <summary>
		/// Lip overlay on the face skin texture with its default lip colour and lipOverlayPriority.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Overlay.Definition lipOverlayDefinition = SpecificCollectionGenerators.Overlay.Definition.Create(
			"MergeKey.Texture.N00_Face_Skin",
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Lip"),
			new ColorableTextureInitialValues(
				Colors.defaultLipColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), UnityEngine.Color.clear),
				false
			),
			TextureModifierPriorities.lipOverlayPriority
		);

		/// <summary>
		/// Wraps the lip overlay.
		/// </summary>
		public static readonly PartTransferableGroupDef lipTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.Lip",
					SpecificCollectionGenerators.Overlay.Create(lipOverlayDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.Lip",
			"TransferableGroupEditType.N00.Level1.Lip"
		);

		/// <summary>
		/// The only Overlay definition here that targets the body skin texture instead of the face
		/// skin texture.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Overlay.Definition safetyOverlayDefinition = SpecificCollectionGenerators.Overlay.Definition.Create(
			"MergeKey.Texture.N00_Body_Skin",
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Safety"),
			new ColorableTextureInitialValues(
				UnityEngine.Color.gray,
				SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), UnityEngine.Color.clear),
				true
			),
			TextureModifierPriorities.safetyOverlayPriority
		);

		/// <summary>
		/// Wraps the safety overlay with the None edit type. No table set in this class lists its
		/// transferable type.
		/// </summary>
		public static readonly PartTransferableGroupDef safetyTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.Safety",
					SpecificCollectionGenerators.Overlay.Create(safetyOverlayDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.Safety",
			"TransferableGroupEditType.None"
		);

		/// <summary>
		/// Passes null instead of a Hair.Definition. Of the hair groups here, only
		/// baseTransferableGroupDef supplies one; the rest share the
		/// "TransferableGroupEditType.Hair" edit type.
		/// </summary>
		public static readonly PartTransferableGroupDef allHairTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.AllHair",
					SpecificCollectionGenerators.Hair.Create(null)
				),
			},
			"TransferableGroupType.N00.Level1.AllHair",
			"TransferableGroupEditType.Hair"
		);

		/// <summary>
		/// Back hair, with no Hair.Definition, like the other non-base hair groups.
		/// </summary>
		public static readonly PartTransferableGroupDef backTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.HairBack",
					SpecificCollectionGenerators.Hair.Create(null)
				),
			},
			"TransferableGroupType.N00.Level1.HairBack",
			"TransferableGroupEditType.Hair"
		);

		/// <summary>
		/// The only Hair.Definition in this class. Its colourable-texture edits and material edits
		/// both use the "Level1BaseHair" prefix.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Hair.Definition baseHairDefinition = SpecificCollectionGenerators.Hair.Definition.Create(
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1BaseHair"),
			MaterialEditDef.CreateDefaultWithPrefix("Level1BaseHair")
		);

		/// <summary>
		/// Wraps baseHairDefinition, which must be declared above it to be non-null here. Its edit
		/// type is "TransferableGroupEditType.BaseHair" rather than the plain Hair edit type.
		/// </summary>
		public static readonly PartTransferableGroupDef baseTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.BaseHair",
					SpecificCollectionGenerators.Hair.Create(baseHairDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.BaseHair",
			"TransferableGroupEditType.BaseHair"
		);

		/// <summary>
		/// Front hair, with no Hair.Definition.
		/// </summary>
		public static readonly PartTransferableGroupDef frontTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.HairFront",
					SpecificCollectionGenerators.Hair.Create(null)
				),
			},
			"TransferableGroupType.N00.Level1.HairFront",
			"TransferableGroupEditType.Hair"
		);

		/// <summary>
		/// Tied hair, with no Hair.Definition.
		/// </summary>
		public static readonly PartTransferableGroupDef tiedTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.HairTied",
					SpecificCollectionGenerators.Hair.Create(null)
				),
			},
			"TransferableGroupType.N00.Level1.HairTied",
			"TransferableGroupEditType.Hair"
		);

		/// <summary>
		/// Sideburns, with no Hair.Definition.
		/// </summary>
		public static readonly PartTransferableGroupDef sideburnsTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.HairSideburns",
					SpecificCollectionGenerators.Hair.Create(null)
				),
			},
			"TransferableGroupType.N00.Level1.HairSideburns",
			"TransferableGroupEditType.Hair"
		);

		/// <summary>
		/// Ahoge hair, with no Hair.Definition.
		/// </summary>
		public static readonly PartTransferableGroupDef ahogeTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.HairAhoge",
					SpecificCollectionGenerators.Hair.Create(null)
				),
			},
			"TransferableGroupType.N00.Level1.HairAhoge",
			"TransferableGroupEditType.Hair"
		);

		/// <summary>
		/// Hanege hair, with no Hair.Definition.
		/// </summary>
		public static readonly PartTransferableGroupDef hanegeTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.HairHanege",
					SpecificCollectionGenerators.Hair.Create(null)
				),
			},
			"TransferableGroupType.N00.Level1.HairHanege",
			"TransferableGroupEditType.Hair"
		);

		/// <summary>
		/// Attachment material with equal first and second colours and a white 512x512 starting
		/// texture in the default hair material colour. The final 24000 is written as a literal,
		/// not taken from TextureModifierPriorities.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Attachment.Definition catEarAttachmentDefinition = SpecificCollectionGenerators.Attachment.Definition.Create(
			MaterialEditDef.CreateDefaultWithPrefix("Level1Attachment"),
			new MaterialOverrideInitialValue(
				Colors.defaultMaterialColor,
				Colors.defaultMaterialColor,
				UnityEngine.Color.black,
				Colors.defaultMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Attachment"),
			new ColorableTextureInitialValues(
				Colors.defaultHairMaterialColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(512, 512), UnityEngine.Color.white),
				false
			),
			24000
		);

		/// <summary>
		/// Cat and rabbit ears share the group type "TransferableGroupType.N00.Level1.AnimalEar"
		/// and the attachment edit type. They differ only in transferable type and in which
		/// definition field they wrap.
		/// </summary>
		public static readonly PartTransferableGroupDef catEarTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.CatEar",
					SpecificCollectionGenerators.Attachment.Create(catEarAttachmentDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.AnimalEar",
			"TransferableGroupEditType.N00.Level1.Attachment"
		);

		/// <summary>
		/// Holds the same argument values as catEarAttachmentDefinition but is a separate instance,
		/// so it can change without affecting the cat ear.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Attachment.Definition rabbitEarAttachmentDefinition = SpecificCollectionGenerators.Attachment.Definition.Create(
			MaterialEditDef.CreateDefaultWithPrefix("Level1Attachment"),
			new MaterialOverrideInitialValue(
				Colors.defaultMaterialColor,
				Colors.defaultMaterialColor,
				UnityEngine.Color.black,
				Colors.defaultMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Attachment"),
			new ColorableTextureInitialValues(
				Colors.defaultHairMaterialColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(512, 512), UnityEngine.Color.white),
				false
			),
			24000
		);

		/// <summary>
		/// Rabbit-ear counterpart of the cat-ear group.
		/// </summary>
		public static readonly PartTransferableGroupDef rabbitEarTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.RabbitEar",
					SpecificCollectionGenerators.Attachment.Create(rabbitEarAttachmentDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.AnimalEar",
			"TransferableGroupEditType.N00.Level1.Attachment"
		);

		/// <summary>
		/// Frame and lens are configured side by side: separate material edit prefixes, matcap
		/// image keys, black 256x256 matcap images and emission and outline colours. Overlay images
		/// are gray, 512x512 for the frame and 512x256 for the lens. Each part gets its own submesh
		/// key and colour priority.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Glasses.Definition glassesLowDefinition = SpecificCollectionGenerators.Glasses.Definition.Create(
			MaterialEditDef.CreateDefaultWithPrefix("Level1Glasses_Frame"),
			MaterialEditDef.CreateDefaultWithPrefix("Level1Glasses_Lens"),
			"Level1Glasses_Frame_MatcapImage",
			"Level1Glasses_Lens_MatcapImage",
			SourceImage.CreatePlainImageCreator(new BitmapSize(256, 256), UnityEngine.Color.black),
			SourceImage.CreatePlainImageCreator(new BitmapSize(256, 256), UnityEngine.Color.black),
			new MaterialOverrideInitialValue(
				Colors.defaultMaterialColor,
				Colors.defaultMaterialColor,
				Colors.defaultGlassesFrameMaterialEmissionColor,
				Colors.defaultGlassesFrameMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			new MaterialOverrideInitialValue(
				Colors.defaultMaterialColor,
				Colors.defaultMaterialColor,
				Colors.defaultGlassesLensMaterialEmissionColor,
				Colors.defaultGlassesLensMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			ColorableTextureEditDef.Create(
				"Level1Glasses_Frame_OverlayColor",
				"Level1Glasses_Frame_Image",
				"Level1Glasses_Frame_OverlayColorDisableFlag"
			),
			new ColorableTextureInitialValues(
				Colors.defaultGlassesFrameOverlayColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(512, 512), UnityEngine.Color.gray),
				false
			),
			ColorableTextureEditDef.Create(
				"Level1Glasses_Lens_OverlayColor",
				"Level1Glasses_Lens_Image",
				"Level1Glasses_Lens_OverlayColorDisableFlag"
			),
			new ColorableTextureInitialValues(
				Colors.defaultGlassesLensOverlayColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(512, 256), UnityEngine.Color.gray),
				false
			),
			"SubmeshKey.Accessory_GlassesFrame_01_MATCAP",
			"SubmeshKey.Accessory_GlassesLens_01_MATCAP",
			TextureModifierPriorities.glassesFrameColorPriority,
			TextureModifierPriorities.glassesLensColorPriority
		);

		/// <summary>
		/// Low and high glasses share the group type "TransferableGroupType.N00.Level1.Glasses" and
		/// differ only in transferable type.
		/// </summary>
		public static readonly PartTransferableGroupDef glassesLowTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.GlassesLow",
					SpecificCollectionGenerators.Glasses.Create(glassesLowDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.Glasses",
			"TransferableGroupEditType.N00.Level1.Glasses"
		);

		/// <summary>
		/// Same argument values as glassesLowDefinition, including the submesh keys, built as a
		/// separate instance.
		/// </summary>
		public static readonly SpecificCollectionGenerators.Glasses.Definition glassesHiDefinition = SpecificCollectionGenerators.Glasses.Definition.Create(
			MaterialEditDef.CreateDefaultWithPrefix("Level1Glasses_Frame"),
			MaterialEditDef.CreateDefaultWithPrefix("Level1Glasses_Lens"),
			"Level1Glasses_Frame_MatcapImage",
			"Level1Glasses_Lens_MatcapImage",
			SourceImage.CreatePlainImageCreator(new BitmapSize(256, 256), UnityEngine.Color.black),
			SourceImage.CreatePlainImageCreator(new BitmapSize(256, 256), UnityEngine.Color.black),
			new MaterialOverrideInitialValue(
				Colors.defaultMaterialColor,
				Colors.defaultMaterialColor,
				Colors.defaultGlassesFrameMaterialEmissionColor,
				Colors.defaultGlassesFrameMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			new MaterialOverrideInitialValue(
				Colors.defaultMaterialColor,
				Colors.defaultMaterialColor,
				Colors.defaultGlassesLensMaterialEmissionColor,
				Colors.defaultGlassesLensMaterialOutlineColor,
				1.0f,
				false,
				false,
				false,
				false
			),
			ColorableTextureEditDef.Create(
				"Level1Glasses_Frame_OverlayColor",
				"Level1Glasses_Frame_Image",
				"Level1Glasses_Frame_OverlayColorDisableFlag"
			),
			new ColorableTextureInitialValues(
				Colors.defaultGlassesFrameOverlayColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(512, 512), UnityEngine.Color.gray),
				false
			),
			ColorableTextureEditDef.Create(
				"Level1Glasses_Lens_OverlayColor",
				"Level1Glasses_Lens_Image",
				"Level1Glasses_Lens_OverlayColorDisableFlag"
			),
			new ColorableTextureInitialValues(
				Colors.defaultGlassesLensOverlayColor,
				SourceImage.CreatePlainImageCreator(new BitmapSize(512, 256), UnityEngine.Color.gray),
				false
			),
			"SubmeshKey.Accessory_GlassesFrame_01_MATCAP",
			"SubmeshKey.Accessory_GlassesLens_01_MATCAP",
			TextureModifierPriorities.glassesFrameColorPriority,
			TextureModifierPriorities.glassesLensColorPriority
		);

		/// <summary>
		/// Wraps glassesHiDefinition under the "GlassesHi" transferable type.
		/// </summary>
		public static readonly PartTransferableGroupDef glassesHiTransferableGroupDef = PartTransferableGroupDef.Create(
			new[]
			{
				TransferableDef.Create(
					"TransferableType.N00.GlassesHi",
					SpecificCollectionGenerators.Glasses.Create(glassesHiDefinition)
				),
			},
			"TransferableGroupType.N00.Level1.Glasses",
			"TransferableGroupEditType.N00.Level1.Glasses"
		);

		/// <summary>
		/// Slot-indexed table. The delegate array and the type-list array both have twelve entries,
		/// and index i of one pairs with index i of the other. Slot 0 and the last two slots have
		/// no delegate and an empty list; slots 1 to 9 each build one clothing resource path and
		/// list one transferable type.
		/// </summary>
		public static readonly TableSetTransferableGroupDef clothingSetTransferableGroupDef = TableSetTransferableGroupDef.Create(
			TableSetTransferableGroupDef.Definition.Create(
				new TableSetTransferableGroupDef.Definition.SerialToResourceNameDelegate[]
{
	null,

	(prefix, no) =>
	{
		// Interpolates the two arguments into a fixed path. For prefix "P" and no 3 it returns
		// "P/Clothing/Tops/N00/3/TransferableGroupType.N00.Level1.Tops.transferablegroup".
		return $"{prefix}/Clothing/Tops/N00/{no}/TransferableGroupType.N00.Level1.Tops.transferablegroup";
	},

	(prefix, no) =>
	{
		// Slot 2 of the clothing set; its type list at the same index holds the Onepiece
		// transferable type.
		return $"{prefix}/Clothing/Onepiece/N00/{no}/TransferableGroupType.N00.Level1.Onepiece.transferablegroup";
	},

	(prefix, no) =>
	{
		// Slot 3 of the clothing set, for bottoms.
		return $"{prefix}/Clothing/Bottoms/N00/{no}/TransferableGroupType.N00.Level1.Bottoms.transferablegroup";
	},

	(prefix, no) =>
	{
		// Slot 4 of the clothing set, for shoes.
		return $"{prefix}/Clothing/Shoes/N00/{no}/TransferableGroupType.N00.Level1.Shoes.transferablegroup";
	},

	(prefix, no) =>
	{
		// Slot 5 of the clothing set, for inner tops.
		return $"{prefix}/Clothing/InnerTop/N00/{no}/TransferableGroupType.N00.Level1.InnerTop.transferablegroup";
	},

	(prefix, no) =>
	{
		// Slot 6 of the clothing set, for inner bottoms.
		return $"{prefix}/Clothing/InnerBottom/N00/{no}/TransferableGroupType.N00.Level1.InnerBottom.transferablegroup";
	},

	(prefix, no) =>
	{
		// Slot 7 of the clothing set, for socks.
		return $"{prefix}/Clothing/Socks/N00/{no}/TransferableGroupType.N00.Level1.Socks.transferablegroup";
	},

	(prefix, no) =>
	{
		// The folder segment is "AccessoryNeck", but the file name uses the group type
		// "NeckAccessory"; the two spellings must stay as they are to match the resource names.
		return $"{prefix}/Clothing/AccessoryNeck/N00/{no}/TransferableGroupType.N00.Level1.NeckAccessory.transferablegroup";
	},

	(prefix, no) =>
	{
		// Slot 9 of the clothing set. Its folder is "AccessoryArm" and its file name uses the
		// "ArmAccessory" group type.
		return $"{prefix}/Clothing/AccessoryArm/N00/{no}/TransferableGroupType.N00.Level1.ArmAccessory.transferablegroup";
	},
	null,
	null,
},
new string[][]
{

	new string[]{},

	new string[]
	{
		"TransferableType.N00.Tops",
	},

	new string[]
	{
		"TransferableType.N00.Onepiece",
	},

	new string[]
	{
		"TransferableType.N00.Bottoms",
	},

	new string[]
	{
		"TransferableType.N00.Shoes",
	},

	new string[]
	{
		"TransferableType.N00.InnerTop",
	},

	new string[]
	{
		"TransferableType.N00.InnerBottom",
	},

	new string[]
	{
		"TransferableType.N00.Socks",
	},

	new string[]
	{
		"TransferableType.N00.NeckAccessory",
	},

	new string[]
	{
		"TransferableType.N00.ArmAccessory",
	},

	new string[]{},
	new string[]{},
}
			),
			"TransferableGroupType.N00.Level0.ClothingSet"
		);

		/// <summary>
		/// Ten slots: eight hair path builders at indices 0 to 7 followed by two null slots. Each
		/// builder's index matches a one-element type list at the same index; for example, index 0
		/// pairs the Base folder with "TransferableType.N00.BaseHair".
		/// </summary>
		public static readonly TableSetTransferableGroupDef hairSetTransferableGroupDef = TableSetTransferableGroupDef.Create(
			TableSetTransferableGroupDef.Definition.Create(
				new TableSetTransferableGroupDef.Definition.SerialToResourceNameDelegate[]
{
	(prefix, no) =>
	{
		// For prefix "P" and no 2 it returns
		// "P/Hair/N00/Base/2/TransferableGroupType.N00.Level1.BaseHair.transferablegroup". Unlike
		// the clothing paths, the N00 segment comes before the category folder.
		return $"{prefix}/Hair/N00/Base/{no}/TransferableGroupType.N00.Level1.BaseHair.transferablegroup";
	},

	(prefix, no) =>
	{
		// Hair slot 1, for ahoge hair.
		return $"{prefix}/Hair/N00/Ahoge/{no}/TransferableGroupType.N00.Level1.HairAhoge.transferablegroup";
	},

	(prefix, no) =>
	{
		// Hair slot 2, for hanege hair.
		return $"{prefix}/Hair/N00/Hanege/{no}/TransferableGroupType.N00.Level1.HairHanege.transferablegroup";
	},

	(prefix, no) =>
	{
		// Hair slot 3, for sideburns.
		return $"{prefix}/Hair/N00/Sideburns/{no}/TransferableGroupType.N00.Level1.HairSideburns.transferablegroup";
	},

	(prefix, no) =>
	{
		// Hair slot 4, for tied hair.
		return $"{prefix}/Hair/N00/Tied/{no}/TransferableGroupType.N00.Level1.HairTied.transferablegroup";
	},

	(prefix, no) =>
	{
		// Hair slot 5, for front hair.
		return $"{prefix}/Hair/N00/Front/{no}/TransferableGroupType.N00.Level1.HairFront.transferablegroup";
	},

	(prefix, no) =>
	{
		// Hair slot 6, for back hair.
		return $"{prefix}/Hair/N00/Back/{no}/TransferableGroupType.N00.Level1.HairBack.transferablegroup";
	},

	(prefix, no) =>
	{
		// Hair slot 7, for all hair. It is followed by the two null slots.
		return $"{prefix}/Hair/N00/AllHair/{no}/TransferableGroupType.N00.Level1.AllHair.transferablegroup";
	},
	null,
	null,
},
new string[][]
{

	new string[]
	{
		"TransferableType.N00.BaseHair",
	},

	new string[]
	{
		"TransferableType.N00.HairAhoge",
	},

	new string[]
	{
		"TransferableType.N00.HairHanege",
	},

	new string[]
	{
		"TransferableType.N00.HairSideburns",
	},

	new string[]
	{
		"TransferableType.N00.HairTied",
	},

	new string[]
	{
		"TransferableType.N00.HairFront",
	},

	new string[]
	{
		"TransferableType.N00.HairBack",
	},

	new string[]
	{
		"TransferableType.N00.AllHair",
	},

	new string[]{},
	new string[]{},
}
			),
			"TransferableGroupType.N00.Level0.HairSet"
		);


		/// <summary>
		/// Six slots: the first three have no builder, and slots 3 to 5 build iris, eye-white and
		/// highlight paths. All six type lists are empty, and this table has no trailing null pair.
		/// </summary>
		public static readonly TableSetTransferableGroupDef eyeballSetTransferableGroupDef = TableSetTransferableGroupDef.Create(
			TableSetTransferableGroupDef.Definition.Create(
				new TableSetTransferableGroupDef.Definition.SerialToResourceNameDelegate[]
{
		null,
		null,
		null,

			(prefix, no) =>
			{
				// Eyeball slot 3. Its path resolves to the iris group type that
				// irisTransferableGroupDef uses.
				return $"{prefix}/Face/Iris/N00/{no}/TransferableGroupType.N00.Level3.Iris.transferablegroup";
			},

			(prefix, no) =>
			{
				// Eyeball slot 4, for the eye white.
				return $"{prefix}/Face/EyeWhite/N00/{no}/TransferableGroupType.N00.Level3.EyeWhite.transferablegroup";
			},

			(prefix, no) =>
			{
				// Eyeball slot 5, for the eye highlight, and the last entry of the table.
				return $"{prefix}/Face/EyeHighlight/N00/{no}/TransferableGroupType.N00.Level3.EyeHighlight.transferablegroup";
			}
		},
		new string[][]
		{
		new string[]{},
		new string[]{},
		new string[]{},

		new string[]{},

		new string[]{},

		new string[]{},
		}
			),
			"TransferableGroupType.N00.Level2.EyeballSet"
		);

		/// <summary>
		/// Eight slots. Slot 1 points at a nested EyeballSet resource and slots 2 to 5 point at eye
		/// part groups. Slot 5, the eyelid, is the only one whose type list is non-empty; it holds
		/// "TransferableType.N00.Eyelid" at the same index.
		/// </summary>
		public static readonly TableSetTransferableGroupDef eyeSetTransferableGroupDef = TableSetTransferableGroupDef.Create(
			TableSetTransferableGroupDef.Definition.Create(
				new TableSetTransferableGroupDef.Definition.SerialToResourceNameDelegate[]
{
		null,

			(prefix, no) =>
			{
				// Unlike the other entries, this path has no "Face" folder:
				// "{prefix}/EyeballSet/N00/{no}/…". It resolves to a set resource rather than a
				// part group.
				return $"{prefix}/EyeballSet/N00/{no}/TransferableGroupType.N00.Level2.EyeballSet.transferablegroup";
			},

			(prefix, no) =>
			{
				return $"{prefix}/Face/EyeSurrounding/N00/{no}/TransferableGroupType.N00.Level2.EyeSurrounding.transferablegroup";
			},

			(prefix, no) =>
			{
				return $"{prefix}/Face/Eyeline/N00/{no}/TransferableGroupType.N00.Level2.Eyeline.transferablegroup";
			},

			(prefix, no) =>
			{
				return $"{prefix}/Face/Eyelash/N00/{no}/TransferableGroupType.N00.Level2.Eyelash.transferablegroup";
			},

			(prefix, no) =>
			{
				return $"{prefix}/Face/Eyelid/N00/{no}/TransferableGroupType.N00.Level2.Eyelid.transferablegroup";
			},
		null,
		null,
},
new string[][]
{
		new string[]{},
		new string[]{},
		new string[]{},
		new string[]{},
		new string[]{},
		new string[]{"TransferableType.N00.Eyelid"},

		new string[]{},
		new string[]{},
		}
			),
			"TransferableGroupType.N00.Level1.EyeSet"
		);


		/// <summary>
		/// Fourteen slots. Slot 1 nests the EyeSet, and slots 2 to 6 cover the eyebrow, nose,
		/// mouth, ear and face shape. Slots 7 to 11 are overlays, and only those carry a
		/// transferable type; for example, slot 7 builds the Cheek path and its list holds
		/// "TransferableType.N00.Cheek".
		/// </summary>
		public static readonly TableSetTransferableGroupDef faceSetTransferableGroupDef = TableSetTransferableGroupDef.Create(
			TableSetTransferableGroupDef.Definition.Create(
				new TableSetTransferableGroupDef.Definition.SerialToResourceNameDelegate[]
{
		null,

			(prefix, no) =>
			{
				// Face slot 1. It resolves to an EyeSet resource, so the face set nests the eye
				// set, which in turn nests the eyeball set.
				return $"{prefix}/EyeSet/N00/{no}/TransferableGroupType.N00.Level1.EyeSet.transferablegroup";
			},

			(prefix, no) =>
			{
				// Face slot 2, for the eyebrow, with an empty type list.
				return $"{prefix}/Face/Eyebrow/N00/{no}/TransferableGroupType.N00.Level1.Eyebrow.transferablegroup";
			},

			(prefix, no) =>
			{
				// Face slot 3, for the nose.
				return $"{prefix}/Face/Nose/N00/{no}/TransferableGroupType.N00.Level1.Nose.transferablegroup";
			},

			(prefix, no) =>
			{
				// Face slot 4, for the mouth.
				return $"{prefix}/Face/Mouth/N00/{no}/TransferableGroupType.N00.Level1.Mouth.transferablegroup";
			},

			(prefix, no) =>
			{
				// Face slot 5, for the ear.
				return $"{prefix}/Face/Ear/N00/{no}/TransferableGroupType.N00.Level1.Ear.transferablegroup";
			},

			(prefix, no) =>
			{
				// Face slot 6, for the face shape, the last slot with an empty type list before
				// the overlays.
				return $"{prefix}/Face/FaceShape/N00/{no}/TransferableGroupType.N00.Level1.FaceShape.transferablegroup";
			},

			(prefix, no) =>
			{
				// Overlay paths use an "Overlay" folder instead of "Face"; this is slot 7, for the
				// cheek.
				return $"{prefix}/Overlay/Cheek/N00/{no}/TransferableGroupType.N00.Level1.Cheek.transferablegroup";
			},

			(prefix, no) =>
			{
				// Face slot 8, for the lip, paired with "TransferableType.N00.Lip".
				return $"{prefix}/Overlay/Lip/N00/{no}/TransferableGroupType.N00.Level1.Lip.transferablegroup";
			},

			(prefix, no) =>
			{
				// Face slot 9, for nose lighting, paired with its transferable type.
				return $"{prefix}/Overlay/NoseLighting/N00/{no}/TransferableGroupType.N00.Level1.NoseLighting.transferablegroup";
			},

			(prefix, no) =>
			{
				// Face slot 10, for face paint.
				return $"{prefix}/Overlay/FacePaint/N00/{no}/TransferableGroupType.N00.Level1.FacePaint.transferablegroup";
			},

			(prefix, no) =>
			{
				// Face slot 11, for the mouth line. It is followed by the two null slots.
				return $"{prefix}/Overlay/MouthLine/N00/{no}/TransferableGroupType.N00.Level1.MouthLine.transferablegroup";
			},
		null,
		null,
},
new string[][]
{
		new string[]{},
		new string[]{},
		new string[]{},
		new string[]{},
		new string[]{},
		new string[]{},
		new string[]{},
		new string[]{"TransferableType.N00.Cheek"},
		new string[]{"TransferableType.N00.Lip"},
		new string[]{"TransferableType.N00.NoseLighting"},
		new string[]{"TransferableType.N00.FacePaint"},
		new string[]{"TransferableType.N00.MouthLine"},

		new string[]{},
		new string[]{},
		}
			),
			"TransferableGroupType.N00.Level0.FaceSet"
		);

		/// <summary>
		/// Returns the public static PartTransferableGroupDef fields of Generators that carry
		/// BodyAttribute. In this class those are the ten fields from whole body through leg; the
		/// fixed preset and the skin groups are not marked.
		/// </summary>
		public static IReadOnlyCollection<PartTransferableGroupDef> AllBaseBodyTransferableGroupDefs
		{
			get
			{
				// The property has no backing field, so the reflection lookup runs again on every
				// read. Callers that need the list repeatedly should keep the result.
				return ReflectionUtil.GetAllPublicStaticFieldsOfTypeWithAttribute<
					PartTransferableGroupDef,
					BodyAttribute
				>(typeof(Generators));
			}
		}

		/// <summary>
		/// Returns every public static PartTransferableGroupDef field followed by every public
		/// static ClothingTransferableGroupDef field, regardless of [Body]. The leading Empty
		/// sequence adds nothing to the result.
		/// </summary>
		public static IReadOnlyCollection<ITransferableGroupDef> MigrationTransferableGroupDefs
		{
			get
			{
				// ToArray enumerates both reflection results immediately, so the returned array
				// does not change after this getter returns. A new array is built on each read.
				return Linq.Enumerable.ToArray(
					Linq.Enumerable.Concat<ITransferableGroupDef>(
						Linq.Enumerable.Concat<ITransferableGroupDef>(
							Linq.Enumerable.Empty<ITransferableGroupDef>(),
							Linq.Enumerable.Cast<ITransferableGroupDef>(ReflectionUtil.GetAllPublicStaticFieldsOfType<PartTransferableGroupDef>(typeof(Generators)))
						),
						Linq.Enumerable.Cast<ITransferableGroupDef>(ReflectionUtil.GetAllPublicStaticFieldsOfType<ClothingTransferableGroupDef>(typeof(Generators)))
					)
				);
			}
		}

		/// <summary>
		/// Marker attribute with no members. Its only role is to tag fields for
		/// AllBaseBodyTransferableGroupDefs. Because it is nested in Generators, [Body] resolves
		/// here without qualification.
		/// </summary>
		public sealed class BodyAttribute : System.Attribute
		{
		}
	}
}
