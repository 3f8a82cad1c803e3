/*
 * Turns v1 model input into source data for four kinds of generator: layered clothing, overlay,
 * skin and skin overlay. Each converter first resolves the transferables and the group of the
 * definition's type through V1VRoidFileUtil. It then casts the group definition to its concrete
 * type and reads edit values with EditableElementUtil, falling back to the definition's initial
 * values or default images. The clothing converter works per template element and builds one entry
 * for each mesh, overlay or alpha mask element. The other three read values across the whole group
 * and return one source data object. Only the clothing converter asks for asset restoration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Common.TransferableTypes;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
	// ReSharper disable once InconsistentNaming
	public static class V1VRoidFileToLayeredClothingConverter
	{
		/// <summary>
		/// Returns a LayeredClothingSourceData with three lists. The lists hold clothing meshes,
		/// template overlays and alpha masks, built from the template elements of the group.
		/// inputDataConvertArgs is not read here, since every setting comes from the group
		/// definition.
		/// </summary>
		public static InputDataConverter.Result<ISourceData> Convert(
			BundleContext bundleContext,
			IInputData inputData,
			IInputDataConvertArgs inputDataConvertArgs,
			ITransferableGroupDef transferableGroupDef)
		{
			// restoreAssets keeps its default of true here, so the transferables' assets are
			// restored before their values are read.
			var (transferables, transferableGroup) = V1VRoidFileUtil.GetModelAndTransferableGroup(bundleContext, inputData, transferableGroupDef.TransferableGroupType);
			byte[] skinAlphaMaskTextureBytes;
			// Only the alpha mask input carries the extra skin mask bytes. The other two accepted
			// input forms leave them null, which turns off the fallback further down.
			switch (inputData)
			{
				case V1VRoidFileInputData _:
					skinAlphaMaskTextureBytes = null;
					break;
				case V1TransferableGroupInputData _:
					skinAlphaMaskTextureBytes = null;
					break;
				case V1VRoidFileWithAlphaMaskInputData v1VRoidFileWithAlphaMaskInputData:
					// For this input the transferables are taken from its model, next to the skin
					// alpha mask bytes.
					transferables = v1VRoidFileWithAlphaMaskInputData.Model.Transferables;
					skinAlphaMaskTextureBytes = v1VRoidFileWithAlphaMaskInputData.skinAlphaMaskTextureBytes;
					break;
				default:
					throw new ArgumentException("inputData is not V1VRoidFileInputData or V1VRoidFileWithAlphaMaskInputData");
			}

			// The cast throws InvalidCastException when the definition is not a
			// ClothingTransferableGroupDef.
			var clothingTransferableGroupDef = (ClothingTransferableGroupDef) transferableGroupDef;

			var clothingList = new List<LayeredClothingSourceData.TransferableInfo<Clothing.SourceData>>();
			var overlayList = new List<LayeredClothingSourceData.TransferableInfo<TemplateOverlay.SourceData>>();
			var alphaMaskList = new List<LayeredClothingSourceData.TransferableInfo<AlphaMask.SourceData>>();
			// Entries are added in the dictionary's enumeration order. Non-template elements are
			// skipped, and template types other than Mesh, Overlay and AlphaMask fall through the
			// switch without adding anything.
			foreach (var transferableGroupEditableElement in transferableGroup.EditableElements.Values)
			{
				if (transferableGroupEditableElement.Type != TransferableGroupEditableElementType.Template)
				{
					continue;
				}

				var transferableGroupEditableTemplateElement = transferableGroupEditableElement.TemplateElement;
				// Throws KeyNotFoundException when an element names a transferable that is not in
				// the resolved map.
				var transferable = transferables[transferableGroupEditableElement.TransferableId];
				switch (transferableGroupEditableTemplateElement.Type)
				{
					case TransferableGroupEditableTemplateType.Mesh:
						clothingList.Add(ProcessClothing(bundleContext, clothingTransferableGroupDef, transferableGroupEditableTemplateElement, transferable));
						break;
					case TransferableGroupEditableTemplateType.Overlay:
						overlayList.Add(ProcessOverlay(bundleContext, clothingTransferableGroupDef, transferableGroupEditableTemplateElement, transferable));
						break;
					case TransferableGroupEditableTemplateType.AlphaMask:
						alphaMaskList.Add(ProcessAlphaMask(bundleContext, clothingTransferableGroupDef, transferableGroupEditableTemplateElement, transferable));
						break;
				}
			}

			// The skin mask from the input is only a fallback. For example, a group with one
			// AlphaMask template element yields that single mask and the input bytes are ignored.
			// A group with none, plus non-null bytes, yields exactly one mask built from the
			// bytes.
			if (alphaMaskList.Count == 0 && skinAlphaMaskTextureBytes != null)
			{
				alphaMaskList.Add(ProcessAlphaMask(bundleContext, skinAlphaMaskTextureBytes, clothingTransferableGroupDef));
			}

			return new InputDataConverter.Result<ISourceData>(
				new LayeredClothingSourceData(
					clothingList,
					overlayList,
					alphaMaskList), null
			);
		}

		/// <summary>
		/// Builds one clothing entry from a mesh template element. It combines material override
		/// values and colorable texture values, both read with the clothing definition's edit defs
		/// and initial values. It adds the first part group's resource name as the preset id and a
		/// map of blend shape weights keyed by compat key.
		/// </summary>
		private static LayeredClothingSourceData.TransferableInfo<Clothing.SourceData> ProcessClothing(
			BundleContext bundleContext,
			ClothingTransferableGroupDef convertArgs,
			TransferableGroupEditableTemplateElement templateElement,
			Transferable transferable)
		{
			var materialOverrideValues = EditableElementUtil.GetMaterialOverrideValues(
				templateElement: templateElement,
				transferable: transferable,
				materialEditDef: convertArgs.clothingDefinition.materialEditDef,
				initialValue: convertArgs.clothingDefinition.materialOverrideInitialValue
			);

			var colorableTextureValues = EditableElementUtil.GetColorableTextureValues(
				templateElement: templateElement,
				transferable: transferable,
				colorableTextureEditDef: convertArgs.clothingDefinition.colorableTextureEditDef,
				initialValue: convertArgs.clothingDefinition.colorableTextureInitialValues
			);

			// With two or more part groups only the first one, in enumeration order, is used.
			// First() throws InvalidOperationException when there are none.
			if (transferable.Collection.Base.PartGroups.Count >= 2)
			{
				Debug.LogWarning("PartGroup count is more than two, using first one");
			}

			// The asset's resource name is what gets passed on as partGroupPresetId.
			var meshPath = transferable.Collection.Base.PartGroups.First().Value.Asset.ResourceName;

			// 必ずしも 0.0f - 1.0f の範囲ではないので、ここで先にコンバートする必要はない
			var blendShapeWeights = new Dictionary<string, float>();
			// Only BlendShapeTransform contents are read. Each edit key is translated to a compat
			// key, and keys that do not translate are logged and skipped. If two edit keys map to
			// the same compat key, the later one in enumeration order overwrites the earlier
			// weight.
			foreach (var item in templateElement.Contents.Values)
			{
				if (item.Type != TransferableGroupEditableElementType.BlendShapeTransform)
				{
					continue;
				}

				if (!Clothing.GetCompatKeyFromEditKey(item.Key, out var compatKey))
				{
					Debug.LogWarning($"Failed to get compat key from edit key: {item.Key}");
					continue;
				}

				// When the element holds no value for the key, the weight defaults to 0.
				var weight = EditableElementUtil.GetBlendShapeTransform(templateElement, transferable, item.Key, 0f);
				blendShapeWeights[compatKey] = weight;
			}

			// The transferable's original resource name is passed on only when the context's
			// preserveResourceNames is set; otherwise null is given.
			return new LayeredClothingSourceData.TransferableInfo<Clothing.SourceData>(
				new Clothing.SourceData(
					texture: colorableTextureValues,
					partGroupPresetId: meshPath,
					blendShapeValues: blendShapeWeights,
					materialOverrideInitialValue: materialOverrideValues,
					displayName: transferable.Header.DisplayName
				),
				givenTransferableResourceName: bundleContext.context.preserveResourceNames ? transferable.Header.ResourceName : null
			);
		}

		/// <summary>
		/// Builds one template overlay entry. Only colorable texture values are read, using the
		/// template overlay definition's edit def and initial values, together with the
		/// transferable's display name.
		/// </summary>
		private static LayeredClothingSourceData.TransferableInfo<TemplateOverlay.SourceData> ProcessOverlay(
			BundleContext bundleContext,
			ClothingTransferableGroupDef convertArgs,
			TransferableGroupEditableTemplateElement templateElement,
			Transferable transferable)
		{
			var colorableTextureValues = EditableElementUtil.GetColorableTextureValues(
				templateElement: templateElement,
				transferable: transferable,
				colorableTextureEditDef: convertArgs.templateOverlayDefinition.colorableTextureEditDef,
				initialValue: convertArgs.templateOverlayDefinition.colorableTextureInitialValues
			);

			var result = new LayeredClothingSourceData.TransferableInfo<TemplateOverlay.SourceData>(
				new TemplateOverlay.SourceData(
					texture: colorableTextureValues,
					displayName: transferable.Header.DisplayName
				),
				givenTransferableResourceName: bundleContext.context.preserveResourceNames ? transferable.Header.ResourceName : null
			);

			return result;
		}

		/// <summary>
		/// Builds one alpha mask entry from a template element. The image comes from the
		/// definition's image edit key, and the definition's default texture creator is the
		/// fallback. The disable flag defaults to false when it has no stored value.
		/// </summary>
		private static LayeredClothingSourceData.TransferableInfo<AlphaMask.SourceData> ProcessAlphaMask(
			BundleContext bundleContext,
			ClothingTransferableGroupDef convertArgs,
			TransferableGroupEditableTemplateElement templateElement,
			Transferable transferable)
		{
			var image = EditableElementUtil.GetImage(
				templateElement: templateElement,
				transferable: transferable,
				convertArgs.alphaMaskDefinition.alphaMaskImageEditKey,
				convertArgs.alphaMaskDefinition.defaultTextureCreator
			);

			var disableFlag = EditableElementUtil.GetBool(
				templateElement: templateElement,
				transferable: transferable,
				convertArgs.alphaMaskDefinition.disableFlagEditKey, false
			);
			var result = new LayeredClothingSourceData.TransferableInfo<AlphaMask.SourceData>(
				new AlphaMask.SourceData(
					texture: image,
					disabled: disableFlag,
					displayName: transferable.Header.DisplayName
				),
				givenTransferableResourceName: bundleContext.context.preserveResourceNames ? transferable.Header.ResourceName : null
			);

			return result;
		}


		/// <summary>
		/// Builds the fallback alpha mask from raw image bytes. The mask is never disabled and
		/// takes the fixed skin alpha mask display name from BetaVRoidFileToClothingConverter. No
		/// resource name is kept, whatever preserveResourceNames says.
		/// </summary>
		private static LayeredClothingSourceData.TransferableInfo<AlphaMask.SourceData> ProcessAlphaMask(
			BundleContext bundleContext,
			byte[] textureData,
			ClothingTransferableGroupDef layeredClothingInputDataConvertArgs)
		{
			var result = new LayeredClothingSourceData.TransferableInfo<AlphaMask.SourceData>(
				new AlphaMask.SourceData(
					texture: ImageLoadUtil.ImageBytesToSourceImage(bundleContext, textureData, false),
					disabled: false,
					displayName: BetaVRoidFileToClothingConverter.SkinAlphaMaskDisplayName
				),
				givenTransferableResourceName: null
			);

			return result;
		}
	}

	// ReSharper disable once InconsistentNaming
	public static class V1VRoidFileToOverlayConverter
	{
		/// <summary>
		/// Builds Overlay source data from colorable texture values read across the whole group,
		/// not per template element. Assets are updated but not restored, because restoreAssets is
		/// passed as false.
		/// </summary>
		public static InputDataConverter.Result<ISourceData> Convert(
			BundleContext bundleContext,
			IInputData inputData,
			IInputDataConvertArgs inputDataConvertArgs,
			ITransferableGroupDef transferableGroupDef)
		{
			var (transferables, transferableGroup) = V1VRoidFileUtil.GetModelAndTransferableGroup(bundleContext, inputData, transferableGroupDef.TransferableGroupType, false);
			var partTransferableGroupDef = (PartTransferableGroupDef) transferableGroupDef;
			// The definition comes from the Overlay child generator of the group definition. The
			// cast above throws when the definition is not a PartTransferableGroupDef.
			var overlay = partTransferableGroupDef.GetChildSpecificCollectionGenerator<Overlay>();
			var definition = overlay.definition;
			var colorableTextureValues = EditableElementUtil.GetColorableTextureValues(
				transferableGroup: transferableGroup,
				transferables: transferables,
				colorableTextureEditDef: definition.colorableTextureEditDef,
				initialValue: definition.colorableTextureInitialValues
			);
			return new InputDataConverter.Result<ISourceData>(
				new Overlay.SourceData(
					colorableTextureValues
				), null
			);
		}
	}

	// ReSharper disable once InconsistentNaming
	public static class V1VRoidFileToSkinConverter
	{
		/// <summary>
		/// Builds Skin source data from four values read across the group. These are material
		/// overrides, the main image, skin colour modifier values and the normal map, each falling
		/// back to the skin definition's initial values or to a plain image.
		/// </summary>
		public static InputDataConverter.Result<ISourceData> Convert(
			BundleContext bundleContext,
			IInputData inputData,
			IInputDataConvertArgs inputDataConvertArgs,
			ITransferableGroupDef transferableGroupDef)
		{
			var (transferables, transferableGroup) = V1VRoidFileUtil.GetModelAndTransferableGroup(bundleContext, inputData, transferableGroupDef.TransferableGroupType, false);
			var partTransferableGroupDef = (PartTransferableGroupDef) transferableGroupDef;
			var skin = partTransferableGroupDef.GetChildSpecificCollectionGenerator<Skin>();
			var definition = skin.definition;
			var materialOverrideValues = EditableElementUtil.GetMaterialOverrideValues(
				transferableGroup: transferableGroup,
				transferables: transferables,
				materialEditDef: definition.materialEditDef,
				initialValue: definition.materialOverrideInitialValue
			);
			// With no stored main image, a 2048 by 2048 plain white image is created instead.
			var mainImage = EditableElementUtil.GetImage(
				transferableGroup: transferableGroup,
				transferables: transferables,
				key: definition.mainImageEditKey,
				defaultValueCreator: SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), Color.white)
			);
			var skinColorModifierValues = EditableElementUtil.GetSkinColorModifierValues(
				transferableGroup: transferableGroup,
				transferables: transferables,
				skinColorModifierEditDef: definition.skinColorModifierEditDef,
				initialValue: definition.skinColorModifierInitialValues
			);
			// The default normal map is a plain 2048 by 2048 image in (0.5, 0.5, 1, 1), the usual
			// colour for a flat tangent-space normal.
			var normalMapImage = EditableElementUtil.GetImage(
				transferableGroup: transferableGroup,
				transferables: transferables,
				key: definition.normalMapImageEditKey,
				defaultValueCreator: SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), new Color(0.5f, 0.5f, 1f, 1f))
			);
			return new InputDataConverter.Result<ISourceData>(
				new Skin.SourceData(
					materialOverrideValues,
					mainImage,
					skinColorModifierValues,
					normalMapImage
				), null
			);
		}
	}

	// ReSharper disable once InconsistentNaming
	public class V1VRoidFileToSkinOverlayConverter
	{
		/// <summary>
		/// Builds SkinOverlay source data from three values: the main image, skin colour modifiers
		/// and the skin colour disable flag. Each is read across the group without restoring
		/// assets.
		/// </summary>
		public static InputDataConverter.Result<ISourceData> Convert(
			BundleContext bundleContext,
			IInputData inputData,
			IInputDataConvertArgs inputDataConvertArgs,
			ITransferableGroupDef transferableGroupDef)
		{
			var (transferables, transferableGroup) = V1VRoidFileUtil.GetModelAndTransferableGroup(bundleContext, inputData, transferableGroupDef.TransferableGroupType, false);
			var partTransferableGroupDef = (PartTransferableGroupDef) transferableGroupDef;
			var skinOverlay = partTransferableGroupDef.GetChildSpecificCollectionGenerator<SkinOverlay>();
			var definition = skinOverlay.definition;
			// The fallback main image is fully transparent, so a missing overlay image adds
			// nothing on top of the skin.
			var mainImage = EditableElementUtil.GetImage(
				transferableGroup: transferableGroup,
				transferables: transferables,
				key: definition.mainImageEditKey,
				defaultValueCreator: SourceImage.CreatePlainImageCreator(new BitmapSize(2048, 2048), Color.clear)
			);
			var skinColorModifierValues = EditableElementUtil.GetSkinColorModifierValues(
				transferableGroup: transferableGroup,
				transferables: transferables,
				skinColorModifierEditDef: definition.skinColorModifierEditDef,
				initialValue: definition.skinColorModifierInitialValues
			);
			// The skin colour disable flag is false unless the group stores a value for the
			// definition's key.
			var skinColorDisableFlag = EditableElementUtil.GetBool(
				transferableGroup: transferableGroup,
				transferables: transferables,
				key: definition.skinColorDisableFlagEditKey,
				defaultValue: false
			);
			return new InputDataConverter.Result<ISourceData>(
				new SkinOverlay.SourceData(
					mainImage,
					skinColorModifierValues,
					skinColorDisableFlag
				), null
			);
		}
	}
}
