/*
 * Command that prepares one shared hair material for advanced editing by dropping its template and
 * making its main and emission textures editable images. With applyColor set, the current overlay
 * and emission colors are baked into those images and then neutralised in the material, the
 * overlay by setting its disable flag and the emission color by setting it to white. Each step's
 * result is OR-ed together, and only SomethingChanged is returned.
 */
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command.AdvancedEdit
{
	public sealed class BeginHairMaterialAdvancedEditCommand : EasyBaseCollectionModificationSyncCommandBase
	{
		private readonly SharedHairMaterialPath _materialPath;
		private readonly string _defaultLayerName;

		private bool _applyColor;

		public BeginHairMaterialAdvancedEditCommand(SharedHairMaterialPath materialPath, string defaultLayerName, bool applyColor)
		{
			_materialPath = materialPath;
			_defaultLayerName = defaultLayerName;
			_applyColor = applyColor;
		}

		protected override bool ModifyBaseCollection(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, SpecificCollection baseCollection)
		{
			var anyMeaningfulEditHappened = BeginAdvancedEditUtil.MakeImageEditableResult.Default();
			var hairMaterial =  model.BaseCollection.Global.HairMaterials[_materialPath.SharedHairMaterialId];
			
			var bodyMaterialId = hairMaterial.BodyMaterialId;
			var bodyMaterial = model.BaseCollection.Common.Materials[bodyMaterialId];

			// Both textures are looked up before any change, through the body material's
			// MainTexture and EmissionMapTexture override parameters.
			var mainTextureOverrideParameter = bodyMaterial.TextureOverrideParameters["MainTexture"];
			var mainTexture = model.BaseCollection.Common.Textures[mainTextureOverrideParameter.SpecificOverrideId];

			var emissionMapTextureOverrideParameter = bodyMaterial.TextureOverrideParameters["EmissionMapTexture"];
			var emissionMapTexture = model.BaseCollection.Common.Textures[emissionMapTextureOverrideParameter.SpecificOverrideId];

			// These values are read before the applyColor block overwrites them, and the
			// converters below use these originals: baking happens only if the overlay was
			// enabled, and the multiply uses the emission color from before its reset to white.
			var overlayColorDisableFlag = model.BaseCollection.Common.Bools[hairMaterial.OverlayColorDisableFlagId].Value;
			var overlayColor = model.BaseCollection.Common.Colors[hairMaterial.OverlayColorId].Value;
			var emissionColorDisableFlag = model.BaseCollection.Common.Bools[hairMaterial.EmissionColorDisableFlagId].Value;
			var emissionColor = model.BaseCollection.Common.Colors[hairMaterial.EmissionColorId].Value;

			if (_applyColor)
			{
				// Counts as meaningful only when the setting actually changes, that is, the
				// overlay was not yet disabled or the emission color was not already white.
				if (!model.BaseCollection.Common.Bools[hairMaterial.OverlayColorDisableFlagId].Value)
					anyMeaningfulEditHappened |= new BeginAdvancedEditUtil.MakeImageEditableResult(true, true);
				model.BaseCollection.Common.Bools[hairMaterial.OverlayColorDisableFlagId].Value = true;

				if (model.BaseCollection.Common.Colors[hairMaterial.EmissionColorId].Value != UnityEngine.Color.white)
					anyMeaningfulEditHappened |= new BeginAdvancedEditUtil.MakeImageEditableResult(true, true);
				model.BaseCollection.Common.Colors[hairMaterial.EmissionColorId].Value = UnityEngine.Color.white;
			}

			// Cleared whether or not applyColor is set.
			hairMaterial.Template = null;
			
			if (mainTexture.ImageIdOverride != null)
			{
				// Conversion is forced exactly when a color will be baked, so an already-editable
				// texture is flattened and tinted; otherwise editable textures are left as they
				// are. The converter runs inside this call, before it returns.
				anyMeaningfulEditHappened |= BeginAdvancedEditUtil.MakeImageEditable(model.BaseCollection, mainTexture.ImageIdOverride, _defaultLayerName, (bitmapSize, source) =>
				{
					if (_applyColor && !overlayColorDisableFlag)
						return BeginAdvancedEditUtil.ApplyOverlayWithClipping(bitmapSize, source, overlayColor);
					
					return source;
				}, _applyColor && !overlayColorDisableFlag);
			}

			if (emissionMapTexture.ImageIdOverride != null)
			{
				// The emission map is multiplied by its color rather than overlaid; a null
				// override skips this texture entirely.
				anyMeaningfulEditHappened |= BeginAdvancedEditUtil.MakeImageEditable(model.BaseCollection, emissionMapTexture.ImageIdOverride, _defaultLayerName, (bitmapSize, source) =>
				{
					if (_applyColor && !emissionColorDisableFlag)
						return BeginAdvancedEditUtil.ApplyMultiplyWithClipping(bitmapSize, source, emissionColor);
					
					return source;
				}, _applyColor && !emissionColorDisableFlag);
			}

			return anyMeaningfulEditHappened.SomethingChanged;
		}
	}
}
