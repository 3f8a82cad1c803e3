/*
 * Builds and copies the parts of a shared hair material inside a SpecificCollection.
 * HairMaterialTemplate is the serializable reference to a template id. HairMaterialTemplateBody
 * holds a material asset name and a template id. From one freshly seeded id generator it creates a
 * material with its colour, float and flag values, its textures, images and blobs in
 * collection.Common and collection.Blob, and then registers the HairMaterial in collection.Global.
 * SharedMaterialDuplicateUtil deep-copies an existing hair material's body material into another
 * collection and rebuilds the HairMaterial record from the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Protobuf.Specifics;
using CyveZo.Restorable;
using CyveZo.Common.AssetTypes;
using UnityEngine;
using Color = CyveZo.Common.SpecificTypes.Color;
using LocalizedString = CyveZo.Protobuf.LocalizedString;

namespace CyveZo.Common.SpecificTypes.SharedMaterial
{
	public sealed class HairMaterialTemplate : IProtobufConvertibleObject<Protobuf.Specifics.HairMaterialTemplate>
	{
		public string TemplateId { get; set; }

		public HairMaterialTemplate(string templateId)
		{
			TemplateId = templateId;
		}

		public HairMaterialTemplate(int schemaVersion, Protobuf.Specifics.HairMaterialTemplate serialized)
		{
			TemplateId = serialized.TemplateId;
		}

		public HairMaterialTemplate CloneSpecificDeep()
		{
			return new HairMaterialTemplate(TemplateId);
		}

		public Protobuf.Specifics.HairMaterialTemplate ToProtobuf()
		{
			return new Protobuf.Specifics.HairMaterialTemplate
			{
				TemplateId = TemplateId,
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.HairMaterialTemplate serialized)
		{
			TemplateId = serialized.TemplateId;
		}
	}

	/// <summary>
	/// Recipe for a new hair material: which material asset to instantiate and which template id
	/// the result records.
	/// </summary>
	public sealed class HairMaterialTemplateBody
	{
		public readonly string materialResourceName;
		public readonly string templateId;

		public HairMaterialTemplateBody(string materialResourceName, string templateId)
		{
			this.materialResourceName = materialResourceName;
			this.templateId = templateId;
		}

		/// <summary>
		/// Returns the new SharedHairMaterialId. The overlay and emission colours come from the
		/// caller; the main, shade and outline colours start from the material asset's defaults,
		/// and the normal map weight starts at 1.0.
		/// </summary>
		public string CreateHairMaterial(RestorationInfo restorationInfo, SpecificCollection collection, UnityEngine.Color overlayColor, UnityEngine.Color emissionColor, string name)
		{
			// Each call gets a new seed, and every id below is drawn from this one generator in
			// turn.
			var reproductiveRandomIdGenerator = new ReproductiveRandomIdGenerator(Guid.NewGuid());

			var colorMainId = reproductiveRandomIdGenerator.GetNext();
			var colorShadeId = reproductiveRandomIdGenerator.GetNext();
			var colorEmissionId = reproductiveRandomIdGenerator.GetNext();
			var colorOutlineId = reproductiveRandomIdGenerator.GetNext();
			var floatNormalId = reproductiveRandomIdGenerator.GetNext();
			var colorOverlayId = reproductiveRandomIdGenerator.GetNext();
			var disableTintId = reproductiveRandomIdGenerator.GetNext();
			var disableShadeId = reproductiveRandomIdGenerator.GetNext();
			var disableEmissionId = reproductiveRandomIdGenerator.GetNext();
			var disableMainId = reproductiveRandomIdGenerator.GetNext();
			var materialAssetId = restorationInfo.AssetStorage.AssetCatalog.GetAssetByName(materialResourceName).id;
			var material = SpecificTypes.Material.CreateWithAssetId(restorationInfo, collection.Common, reproductiveRandomIdGenerator, materialAssetId, new Dictionary<string, string>());

			// The parameter names looked up here and below (Color, ShadeColor, OutlineColor,
			// EmissionColor, NormalMapWeight, MainTexture, ShadeTexture, EmissionMapTexture) must
			// exist on the material asset for these lookups to succeed.
			collection.Common.AddColor(new Color() { Id = colorMainId, Name = new LocalizedString(), Value = material.Asset.ColorParameters["Color"].DefaultValue });
			collection.Common.AddColor(new Color() { Id = colorShadeId, Name = new LocalizedString(), Value = material.Asset.ColorParameters["ShadeColor"].DefaultValue });
			collection.Common.AddColor(new Color() { Id = colorEmissionId, Name = new LocalizedString(), Value = emissionColor });
			collection.Common.AddColor(new Color() { Id = colorOutlineId, Name = new LocalizedString(), Value = material.Asset.ColorParameters["OutlineColor"].DefaultValue });
			collection.Common.AddColor(new Color() { Id = colorOverlayId, Name = new LocalizedString(), Value = overlayColor });

			collection.Common.AddFloat(new Float() { Id = floatNormalId, Name = new LocalizedString(), Value = 1.0f });

			// All four disable flags start false.
			collection.Common.AddBool(new Bool() { Id = disableTintId, Name = new LocalizedString(), Value = false });
			collection.Common.AddBool(new Bool() { Id = disableShadeId, Name = new LocalizedString(), Value = false });
			collection.Common.AddBool(new Bool() { Id = disableEmissionId, Name = new LocalizedString(), Value = false });
			collection.Common.AddBool(new Bool() { Id = disableMainId, Name = new LocalizedString(), Value = false });

			// Outline and normal weight get no disable flag. disableMainId does not gate a colour
			// override here; it is handed to the overlay modifier on the main texture.
			material.ColorOverrideParameters["Color"].SetOverrideWithDisableFlag(colorMainId, disableTintId);
			material.ColorOverrideParameters["ShadeColor"].SetOverrideWithDisableFlag(colorShadeId, disableShadeId);
			material.ColorOverrideParameters["EmissionColor"].SetOverrideWithDisableFlag(colorEmissionId, disableEmissionId);
			material.ColorOverrideParameters["OutlineColor"].SetOverrideWithDisableFlag(colorOutlineId);

			material.FloatOverrideParameters["NormalMapWeight"].SetOverrideWithDisableFlag(floatNormalId);

			// The main texture gets a single modifier at priority 1000 that multiplies by
			// colorOverlayId. The same texture id then serves both MainTexture and ShadeTexture,
			// so one overlay colour tints both.
			var textureMainId = PickColorableTexture(restorationInfo, collection, reproductiveRandomIdGenerator, material.Asset.TextureParameters["MainTexture"].DefaultTextureAssetId, colorOverlayId, disableMainId, priority: 1000, out var mainTextureOverlayImageId);
			material.TextureOverrideParameters["MainTexture"].SetSpecificOverrideId(textureMainId);
			material.TextureOverrideParameters["ShadeTexture"].SetSpecificOverrideId(textureMainId);

			// The emission map is copied without any modifiers.
			var textureEmissionId = PickTexture(restorationInfo, collection, reproductiveRandomIdGenerator, material.Asset.TextureParameters["EmissionMapTexture"].DefaultTextureAssetId, out var emissionTextureOverlayImageId);
			material.TextureOverrideParameters["EmissionMapTexture"].SetSpecificOverrideId(textureEmissionId);

			collection.Common.AddMaterial(material);

			// The overlay and emission colour ids and their disable flags stored here are the same
			// ones SharedMaterialDuplicateUtil later reads back, from the main texture's first
			// modifier and from the EmissionColor override.
			var hairMaterial = new HairMaterial(
				reproductiveRandomIdGenerator.GetNext(),
				new HairMaterialTemplate(templateId),
				material.Id,
				colorOverlayId,
				disableMainId,
				colorEmissionId,
				disableEmissionId,
				name);
			
			collection.Global.HairMaterials.Add(hairMaterial.SharedHairMaterialId, hairMaterial);

			return hairMaterial.SharedHairMaterialId;
		}

		/// <summary>
		/// Copies the texture asset's high-quality image into the collection and wraps it in a new
		/// Texture. That texture's only modifier multiplies the overlay colour over the full 0 to 1
		/// rect with clipping on, and it is gated by disableFlagId. overlayImageId returns the
		/// embedded image id.
		/// </summary>
		private string PickColorableTexture(
			RestorationInfo restorationInfo,
			SpecificCollection collection,
			ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
			string textureAssetId,
			string overlayColorId,
			string disableFlagId,
			int priority,
			out string overlayImageId)
		{
			overlayImageId = PickHairImage(restorationInfo, collection, reproductiveRandomIdGenerator, textureAssetId);
			var texture = new Texture
			{
				Id = reproductiveRandomIdGenerator.GetNext(),
				ImageIdOverride = overlayImageId,
				MergeKey = null,
				Modifiers = new List<TextureModifier>()
				{
					new TextureModifier(
						reproductiveRandomIdGenerator.GetNext(),
						priority,
						disableFlagId,
						new ColorOverlayModifier()
						{
							OverlayColorId = overlayColorId,
							CompositionMode = CompositionMode.CompositionMultiply,
							Clipping = true,
							Area = new Rect(0.0f, 0.0f, 1.0f, 1.0f),
						}
					),
				},
				NameOverride = null,
				ObjectNameOverride = null,
			};

			collection.Common.AddTexture(texture);

			return texture.Id;
		}

		/// <summary>
		/// Same as PickColorableTexture, but the new texture gets an empty modifier list.
		/// </summary>
		private string PickTexture(RestorationInfo restorationInfo, SpecificCollection collection, ReproductiveRandomIdGenerator reproductiveRandomIdGenerator, string textureAssetId, out string overlayImageId)
		{
			overlayImageId = PickHairImage(restorationInfo, collection, reproductiveRandomIdGenerator, textureAssetId);
			var texture = new Texture
			{
				Id = reproductiveRandomIdGenerator.GetNext(),
				ImageIdOverride = overlayImageId,
				MergeKey = null,
				Modifiers = new List<TextureModifier>(),
				NameOverride = null,
				ObjectNameOverride = null,
			};

			collection.Common.AddTexture(texture);
			return texture.Id;
		}

		/// <summary>
		/// Copies the high-quality image bytes of a texture asset into a new blob, wraps that blob
		/// in a new embedded image added to the collection, and returns the image id. The blob id
		/// is drawn from the generator before CreateEmbeddedImage is given the generator.
		/// </summary>
		private string PickHairImage(RestorationInfo restorationInfo, SpecificCollection collection, ReproductiveRandomIdGenerator reproductiveRandomIdGenerator, string textureAssetId)
		{
			var blobId = reproductiveRandomIdGenerator.GetNext();
			var texture = restorationInfo.AssetStorage.GetAsset<AssetTypes.Texture, Protobuf.Texture>(textureAssetId);
			var imageId = texture.GetImageId(TextureQualityLevel.High);
			var imageBytes = restorationInfo.AssetStorage.GetAssetBytes(imageId);

			collection.Blob.Blobs[blobId] = imageBytes;

			var image = Image.CreateEmbeddedImage(
				new EmbeddedImage
				{
					BlobIds = new Dictionary<int, string>()
					{
						{ 100, blobId },
					}
				},
				reproductiveRandomIdGenerator);

			collection.Common.AddImage(image);

			return image.Id;
		}
	}

	/// <summary>
	/// Copies a shared hair material between collections; the source collection only supplies data.
	/// </summary>
	public static class SharedMaterialDuplicateUtil
	{
		/// <summary>
		/// Expects the body material to have the shape CreateHairMaterial builds: a main texture
		/// whose first modifier carries the overlay colour and a disable flag, and an EmissionColor
		/// override with a disable value. Returns the new id.
		/// </summary>
		public static string DuplicateSharedHairMaterial(SpecificCollection sourceBaseCollection, SpecificCollection destinationBaseCollection, string sharedHairMaterialId)
		{
			var sourceHairMaterial = sourceBaseCollection.Global.HairMaterials[sharedHairMaterialId];
			var bodyMaterialId = sourceHairMaterial.BodyMaterialId;
			// Later lookups go through destinationBaseCollection, so they resolve against the
			// copied material and textures, not the source.
			var material = sourceBaseCollection.Common.DuplicateMaterialDeep(destinationBaseCollection.Common, sourceBaseCollection.Blob, destinationBaseCollection.Blob, bodyMaterialId);

			var mainTexture = destinationBaseCollection.Common.Textures[material.TextureOverrideParameters["MainTexture"].SpecificOverrideId];
			// First() throws InvalidOperationException when the main texture has no modifiers.
			var modifier = mainTexture.Modifiers.First();
			var colorOverlayModifier = modifier.ColorOverlayModifier;
			var disableFlagId = modifier.DisableFlagId;
			if (disableFlagId == null) throw new InvalidOperationException("DisableFlagId must not be null");

			var emissionColor = material.ColorOverrideParameters["EmissionColor"].OverrideWithDisableFlag;
			if (emissionColor.DisableValueId == null) throw new InvalidOperationException("emissionColor.DisableFlagId must not be null");

			// The new id is a Guid in "N" format (32 hex digits), not a generator id. The name and
			// template are carried over from the source.
			var hairMaterial = new HairMaterial(
				Guid.NewGuid().ToString("N"),
				sourceHairMaterial.Template?.CloneSpecificDeep(),
				material.Id,
				colorOverlayModifier.OverlayColorId,
				disableFlagId,
				emissionColor.OverrideValueId,
				emissionColor.DisableValueId,
				sourceHairMaterial.Name);

			destinationBaseCollection.Global.HairMaterials.Add(hairMaterial.SharedHairMaterialId, hairMaterial);

			return hairMaterial.SharedHairMaterialId;
		}
	}
}
