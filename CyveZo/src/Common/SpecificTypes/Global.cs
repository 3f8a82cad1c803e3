/*
 * Holds a model's global settings: named float parameters, keyed textures, keyed hair materials
 * and several nested parameter groups, along with the classes for the shading and spring-bone
 * groups. Because its constructor is private, a Global is built empty, from a shared recipe whose
 * resource definition supplies its textures, or as a deep clone. Every class here converts to and
 * from a matching protobuf message: ToProtobuf copies each member out, and FromProtobuf rebuilds
 * members from a message, in several places falling back to constructor defaults when a
 * sub-message is absent. Each group owns its nested sets, so cloning copies every level instead of
 * sharing references.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes.SharedMaterial;

namespace CyveZo.Common.SpecificTypes
{
	public sealed class Global : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.Global>
	{
		/// <summary>
		/// Serialized under the singular protobuf field BoneTransformParameter; FromProtobuf may
		/// rescale the "facelineUp" entry when reading old data.
		/// </summary>
		public Dictionary<string, float> BoneTransformParameters { get; private set; }
		public Dictionary<string, Texture> Textures { get; private set; }
		public Dictionary<string, HairMaterial> HairMaterials { get; private set; }
		/// <summary>
		/// Returns the SharedHairMaterialId of whichever material the dictionary enumerates first;
		/// Enumerable.First throws InvalidOperationException if HairMaterials is empty.
		/// </summary>
		public string GetDefaultHairMaterialId()
		{
			var material = HairMaterials.Values.First();
			return material.SharedHairMaterialId;
		}
		public EyeExcursionParameters EyeExcursionParameters { get; private set; }
		public ShadingParameters ShadingParameters { get; private set; }
		public SpringBoneParameters SpringBoneParameters { get; private set; }
		public BlendShapeSynthesisParameters BlendShapeSynthesisParameters { get; private set; }
		public FaceNormalSmoothingParameters FaceNormalSmoothingParameters { get; private set; }

		/// <summary>
		/// Starts every member as an empty dictionary or a default-constructed group, so the
		/// factories and FromProtobuf can fill or replace them without null checks.
		/// </summary>
		private Global()
		{
			BoneTransformParameters = new Dictionary<string, float>();
			Textures = new Dictionary<string, Texture>();
			HairMaterials = new Dictionary<string, HairMaterial>();
			EyeExcursionParameters = new EyeExcursionParameters();
			ShadingParameters = new ShadingParameters();
			SpringBoneParameters = new SpringBoneParameters();
			BlendShapeSynthesisParameters = new BlendShapeSynthesisParameters();
			FaceNormalSmoothingParameters = new FaceNormalSmoothingParameters();
		}

		public static Global CreateEmpty()
		{
			return new Global();
		}

		/// <summary>
		/// Loads the GlobalResourceDefinition named by the recipe and turns each of its texture
		/// definitions into a Texture stored under the definition's key; bone parameters and hair
		/// materials stay empty.
		/// </summary>
		public static Global CreateWithSharedRecipe(
			CyveZo.Restorable.RestorationInfo restorationInfo,
			Common common,
			ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
			AssetTypes.SharedRecipe sharedRecipe)
		{
			var result = new Global();
			var definition = restorationInfo.AssetStorage.GetAsset
				<AssetTypes.GlobalResourceDefinition, CyveZo.Protobuf.GlobalResourceDefinition>
				(sharedRecipe.GlobalResourceDefinitionId);
			foreach (var textureDefinition in definition.Textures)
			{
				// Static entries become plain textures; Matcap entries also get one warp modifier
				// built from the definition's colour, strength, compression, rotation and flip.
				switch (textureDefinition.Type)
				{
					case AssetTypes.GlobalResourceTextureType.Static:
						var textureStatic = Texture.CreateWithAssetId(
							restorationInfo, common, reproductiveRandomIdGenerator,
							textureDefinition.StaticTexture.SourceTextureId);
						// Dictionary.Add throws ArgumentException if two texture definitions share
						// a key.
						result.Textures.Add(textureDefinition.Key, textureStatic);
						break;
					case AssetTypes.GlobalResourceTextureType.Matcap:
						var textureMatcap = Texture.CreateWithAssetId(
							restorationInfo, common, reproductiveRandomIdGenerator,
							textureDefinition.MatcapTexture.SourceTextureId);
						var warpModifier = new MatcapWarpModifier
						{
							BaseColor = textureDefinition.MatcapTexture.BaseColor,
							Strength = textureDefinition.MatcapTexture.Strength,
							Compression = textureDefinition.MatcapTexture.Compression,
							Rotation = textureDefinition.MatcapTexture.Rotation,
							Flip = textureDefinition.MatcapTexture.Flip,
						};
						// The modifier's id comes from the same generator passed to texture
						// creation and is drawn after the texture has been created.
						var modifier = new TextureModifier(
							reproductiveRandomIdGenerator.GetNext(),
							1000,
							null, warpModifier);
						textureMatcap.Modifiers.Add(modifier);
						result.Textures.Add(textureDefinition.Key, textureMatcap);
						break;
					default:
						// Any texture type other than Static or Matcap aborts the whole build with
						// no partial result returned.
						throw new System.InvalidOperationException();
				}
			}
			return result;
		}

		/// <summary>
		/// Forwards the update only to the textures; hair materials and the parameter groups are
		/// not touched.
		/// </summary>
		public void UpdateAssets(AssetTypes.AssetUpdateInfo updateInfo)
		{
			foreach (var texture in Textures.Values)
				texture.UpdateAssets(updateInfo);
		}

		public Global CloneSpecificDeep()
		{
			// The object initializer runs the private constructor first and then replaces every
			// member, so the defaults it allocated are discarded; floats are copied by value, and
			// textures, hair materials and groups through their own deep clones.
			return new Global
			{
				BoneTransformParameters = BoneTransformParameters
					.ToDictionary(pair => pair.Key, pair => pair.Value),
				Textures = Textures
					.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
				HairMaterials = HairMaterials
					.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
				EyeExcursionParameters = EyeExcursionParameters.CloneSpecificDeep(),
				ShadingParameters = ShadingParameters.CloneSpecificDeep(),
				SpringBoneParameters = SpringBoneParameters.CloneSpecificDeep(),
				BlendShapeSynthesisParameters = BlendShapeSynthesisParameters.CloneSpecificDeep(),
				FaceNormalSmoothingParameters = FaceNormalSmoothingParameters.CloneSpecificDeep(),
			};
		}

		public CyveZo.Protobuf.Specifics.Global ToProtobuf()
		{
			// The protobuf collection initializers add every entry of the local dictionaries into
			// the message's map fields; textures and hair materials are converted one by one.
			return new CyveZo.Protobuf.Specifics.Global
			{
				BoneTransformParameter = { BoneTransformParameters },
				Textures = { Textures
					.ToDictionary(pair => pair.Key, pair => pair.Value.ToProtobuf()) },
				HairMaterials = { HairMaterials
					.ToDictionary(pair => pair.Key, pair => pair.Value.ToProtobuf()) },
				EyeExcursionParameters = EyeExcursionParameters.ToProtobuf(),
				ShadingParameters = ShadingParameters.ToProtobuf(),
				SpringBoneParameters = SpringBoneParameters.ToProtobuf(),
				BlendShapeSynthesisParameters = BlendShapeSynthesisParameters.ToProtobuf(),
				FaceNormalSmoothingParameters = FaceNormalSmoothingParameters.ToProtobuf(),
			};
		}

		public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.Global serialized)
		{
			// Passing an empty model type means the facelineUp migration below can never apply
			// through this overload.
			FromProtobuf(schemaVersion, serialized, "");
		}

		public void FromProtobuf(
			int schemaVersion, CyveZo.Protobuf.Specifics.Global serialized, string modelType)
		{
			// Replaces the dictionaries wholesale, so entries held before the call are dropped
			// rather than merged.
			BoneTransformParameters = serialized.BoneTransformParameter
				.ToDictionary(pair => pair.Key, pair => pair.Value);
			Textures = serialized.Textures
				.ToDictionary(pair => pair.Key, pair =>
				{
					var item = new Texture();
					item.FromProtobuf(schemaVersion, pair.Value);
					return item;
				});

			// When HairMaterials is null the dictionary already held is kept unchanged.
			if (serialized.HairMaterials != null)
			{
				HairMaterials = serialized.HairMaterials
					.ToDictionary(pair => pair.Key, pair =>
						new HairMaterial(schemaVersion, pair.Value));
			}

			// These four groups are reset before reading, so a missing sub-message leaves its
			// constructor defaults instead of values from earlier state.
			EyeExcursionParameters = new EyeExcursionParameters();
			ShadingParameters = new ShadingParameters();
			SpringBoneParameters = new SpringBoneParameters();
			BlendShapeSynthesisParameters = new BlendShapeSynthesisParameters();
			if (serialized.EyeExcursionParameters != null)
				EyeExcursionParameters.FromProtobuf(schemaVersion, serialized.EyeExcursionParameters);
			if (serialized.ShadingParameters != null)
				ShadingParameters.FromProtobuf(schemaVersion, serialized.ShadingParameters);
			if (serialized.SpringBoneParameters != null)
				SpringBoneParameters.FromProtobuf(schemaVersion, serialized.SpringBoneParameters);
			if (serialized.BlendShapeSynthesisParameters != null)
				BlendShapeSynthesisParameters.FromProtobuf(schemaVersion, serialized.BlendShapeSynthesisParameters);
			if (serialized.FaceNormalSmoothingParameters != null)
				FaceNormalSmoothingParameters.FromProtobuf(schemaVersion, serialized.FaceNormalSmoothingParameters);

			// Data written before schema version 2 for model type "F00" has facelineUp scaled by
			// 0.4; for example a stored 50 becomes 20. The scaling runs once per load, so calling
			// it again on converted data would shrink the value again.
			if (schemaVersion < 2 &&
				modelType == "F00" &&
				BoneTransformParameters.TryGetValue(
					"facelineUp", out var facelineUpHeight))
			{
				BoneTransformParameters["facelineUp"] = facelineUpHeight * 0.4f;
			}
		}
	}

	/// <summary>
	/// A flat group of five shading floats with per-category factory defaults; a plain new instance
	/// has every value at zero until FromProtobuf or a factory fills it.
	/// </summary>
	public sealed class ShadingParameterSet : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.ShadingParameterSet>
	{
		public float ShadingShift { get; set; }
		public float ShadingToony { get; set; }
		public float OutlineWidth { get; set; }
		public float RimLightingStrength { get; set; }
		public float RimLightingCompression { get; set; }

		/// <summary>
		/// Across the four factories, face alone has a shading shift of -0.8, hair alone a toony
		/// value of 0.6, and only face and body have a nonzero outline width of 0.08; every factory
		/// uses rim strength 25 and compression 100.
		/// </summary>
		public static ShadingParameterSet HairDefault()
		{
			return new ShadingParameterSet
			{
				ShadingShift = 0.0f,
				ShadingToony = 0.6f,
				OutlineWidth = 0.0f,
				RimLightingStrength = 25f,
				RimLightingCompression = 100f,
			};
		}

		public static ShadingParameterSet FaceDefault()
		{
			return new ShadingParameterSet
			{
				ShadingShift = -0.8f,
				ShadingToony = 0.9f,
				OutlineWidth = 0.08f,
				RimLightingStrength = 25f,
				RimLightingCompression = 100f,
			};
		}

		public static ShadingParameterSet BodyDefault()
		{
			return new ShadingParameterSet
			{
				ShadingShift = 0.0f,
				ShadingToony = 0.9f,
				OutlineWidth = 0.08f,
				RimLightingStrength = 25f,
				RimLightingCompression = 100f,
			};
		}

		public static ShadingParameterSet AccessoryDefault()
		{
			return new ShadingParameterSet
			{
				ShadingShift = 0.0f,
				ShadingToony = 0.9f,
				OutlineWidth = 0.0f,
				RimLightingStrength = 25f,
				RimLightingCompression = 100f,
			};
		}

		public ShadingParameterSet CloneSpecificDeep()
		{
			return new ShadingParameterSet
			{
				ShadingShift = ShadingShift,
				ShadingToony = ShadingToony,
				OutlineWidth = OutlineWidth,
				RimLightingStrength = RimLightingStrength,
				RimLightingCompression = RimLightingCompression,
			};
		}

		/// <summary>
		/// Overwrites all five values from the message; schemaVersion is accepted but not used
		/// here.
		/// </summary>
		public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.ShadingParameterSet serialized)
		{
			ShadingShift = serialized.ShadingShift;
			ShadingToony = serialized.ShadingToony;
			OutlineWidth = serialized.OutlineWidth;
			RimLightingStrength = serialized.RimLightingStrength;
			RimLightingCompression = serialized.RimLightingCompression;
		}

		public CyveZo.Protobuf.Specifics.ShadingParameterSet ToProtobuf()
		{
			return new CyveZo.Protobuf.Specifics.ShadingParameterSet
			{
				ShadingShift = ShadingShift,
				ShadingToony = ShadingToony,
				OutlineWidth = OutlineWidth,
				RimLightingStrength = RimLightingStrength,
				RimLightingCompression = RimLightingCompression,
			};
		}
	}

	/// <summary>
	/// Keeps one ShadingParameterSet per category: hair, face, body and accessory.
	/// </summary>
	public sealed class ShadingParameters : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.ShadingParameters>
	{
		public ShadingParameterSet HairParameterSet { get; set; }
		public ShadingParameterSet FaceParameterSet { get; set; }
		public ShadingParameterSet BodyParameterSet { get; set; }
		public ShadingParameterSet AccessoryParameterSet { get; set; }

		/// <summary>
		/// Each category starts from its own factory default.
		/// </summary>
		public ShadingParameters()
		{
			HairParameterSet = ShadingParameterSet.HairDefault();
			FaceParameterSet = ShadingParameterSet.FaceDefault();
			BodyParameterSet = ShadingParameterSet.BodyDefault();
			AccessoryParameterSet = ShadingParameterSet.AccessoryDefault();
		}

		public ShadingParameters CloneSpecificDeep()
		{
			return new ShadingParameters
			{
				HairParameterSet = HairParameterSet.CloneSpecificDeep(),
				FaceParameterSet = FaceParameterSet.CloneSpecificDeep(),
				BodyParameterSet = BodyParameterSet.CloneSpecificDeep(),
				AccessoryParameterSet = AccessoryParameterSet.CloneSpecificDeep(),
			};
		}

		public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.ShadingParameters serialized)
		{
			// Hair, face and body are read from the message without null checks, so those
			// sub-messages are expected to be present.
			HairParameterSet = new ShadingParameterSet();
			HairParameterSet.FromProtobuf(schemaVersion, serialized.HairParameterSet);
			FaceParameterSet = new ShadingParameterSet();
			FaceParameterSet.FromProtobuf(schemaVersion, serialized.FaceParameterSet);
			BodyParameterSet = new ShadingParameterSet();
			BodyParameterSet.FromProtobuf(schemaVersion, serialized.BodyParameterSet);
			AccessoryParameterSet = new ShadingParameterSet();
			// The accessory set may be absent from a message; in that case it falls back to
			// AccessoryDefault rather than the all-zero set created just above.
			if (serialized.AccessoryParameterSet != null)
				AccessoryParameterSet.FromProtobuf(schemaVersion, serialized.AccessoryParameterSet);
			else
				AccessoryParameterSet = ShadingParameterSet.AccessoryDefault();
		}

		public CyveZo.Protobuf.Specifics.ShadingParameters ToProtobuf()
		{
			return new CyveZo.Protobuf.Specifics.ShadingParameters
			{
				HairParameterSet = HairParameterSet.ToProtobuf(),
				FaceParameterSet = FaceParameterSet.ToProtobuf(),
				BodyParameterSet = BodyParameterSet.ToProtobuf(),
				AccessoryParameterSet = AccessoryParameterSet.ToProtobuf(),
			};
		}
	}

	/// <summary>
	/// A single spring amplitude value.
	/// </summary>
	public sealed class SpringBoneParameterSet : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.SpringBoneParameterSet>
	{
		public float Amplitude { get; set; }

		/// <summary>
		/// The default amplitude of 100 only applies to new instances; FromProtobuf replaces it
		/// with the stored value.
		/// </summary>
		public SpringBoneParameterSet()
		{
			Amplitude = 100f;
		}

		public SpringBoneParameterSet CloneSpecificDeep()
		{
			return new SpringBoneParameterSet
			{
				Amplitude = Amplitude,
			};
		}

		public void FromProtobuf(
			int schemaVersion, CyveZo.Protobuf.Specifics.SpringBoneParameterSet serialized)
		{
			Amplitude = serialized.Amplitude;
		}

		public CyveZo.Protobuf.Specifics.SpringBoneParameterSet ToProtobuf()
		{
			return new CyveZo.Protobuf.Specifics.SpringBoneParameterSet
			{
				Amplitude = Amplitude,
			};
		}
	}

	/// <summary>
	/// Holds an error-reduction flag plus separate amplitude sets for clothing and body.
	/// </summary>
	public sealed class SpringBoneParameters : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.SpringBoneParameters>
	{
		public bool ErrorReduction { get; set; }
		public SpringBoneParameterSet ClothingParameterSet { get; set; }
		public SpringBoneParameterSet BodyParameterSet { get; set; }

		public SpringBoneParameters()
		{
			// New instances start with error reduction on and both sets at amplitude 100.
			ErrorReduction = true;
			ClothingParameterSet = new SpringBoneParameterSet();
			BodyParameterSet = new SpringBoneParameterSet();
		}

		public SpringBoneParameters CloneSpecificDeep()
		{
			return new SpringBoneParameters
			{
				ErrorReduction = ErrorReduction,
				ClothingParameterSet = ClothingParameterSet.CloneSpecificDeep(),
				BodyParameterSet = BodyParameterSet.CloneSpecificDeep(),
			};
		}

		public void FromProtobuf(
			int schemaVersion, CyveZo.Protobuf.Specifics.SpringBoneParameters serialized)
		{
			ErrorReduction = serialized.ErrorReduction;
			// Both sets are recreated and read unconditionally, so the clothing and body
			// sub-messages are expected to be present.
			ClothingParameterSet = new SpringBoneParameterSet();
			ClothingParameterSet.FromProtobuf(schemaVersion, serialized.ClothingParameterSet);
			BodyParameterSet = new SpringBoneParameterSet();
			BodyParameterSet.FromProtobuf(schemaVersion, serialized.BodyParameterSet);
		}

		public CyveZo.Protobuf.Specifics.SpringBoneParameters ToProtobuf()
		{
			return new CyveZo.Protobuf.Specifics.SpringBoneParameters
			{
				ErrorReduction = ErrorReduction,
				ClothingParameterSet = ClothingParameterSet.ToProtobuf(),
				BodyParameterSet = BodyParameterSet.ToProtobuf(),
			};
		}
	}
}
