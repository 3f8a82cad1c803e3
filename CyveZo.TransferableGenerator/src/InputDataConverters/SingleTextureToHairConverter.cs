/*
 * Builds a complete hair specific collection from one texture. It starts from an empty collection,
 * instantiates the base hair part group preset found by name in the asset catalog, and rewires
 * that preset's material to use the loaded texture. The steps share the collection, its Common
 * section and the bundle's id generator, so each new color, flag, material value and image is
 * added to the same collection the result returns. The new ids are gathered into a
 * BaseHairEditInfo so later edits can reach them. The part group is added to Base only at the end,
 * after its part and material have been changed.
 */
using System;
using System.Linq;
using UnityEngine;
using CyveZo.AssetStorage;
using CyveZo.BaseModel.N00;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using CyveZo.TransferableGenerator.Definition;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.Hair;
using Debug = UnityEngine.Debug;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public class SingleTextureToHairConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      var singleTextureInputData = (SingleTextureInputData)inputData;
      var convertArgs =
          inputDataConvertArgs as
          HairInputDataConvertArgs ??
          throw new ArgumentNullException(nameof(inputDataConvertArgs));
      // The other single-texture converters do not check this. Here a missing definition fails at
      // once, with a message naming the field.
      if (convertArgs.definition == null) {
        throw new InvalidOperationException(
            $"{nameof(SingleTextureToHairConverter)} requires " +
            $"{nameof(HairInputDataConvertArgs)}.definition");
      }

      var collection = SpecificCollection.CreateEmpty();
      var idGenerator = bundleContext.reproductiveRandomIdGenerator;
      var common = collection.Common;
      // Restoration info lets the preset's assets be restored from asset storage; the async
      // request option is given null.
      var restorationInfo = new Restorable.RestorationInfo(
          bundleContext.context.assetStorage,
          new AsyncResourceRequestOption(null));
      const string baseHairPartGroupPresetName = "N00/N00_BaseHair.partgroup";
      // Only the id of the catalog entry is kept. PartGroup.CreateWithAssetId builds the group and
      // its parts into common from that id.
      var baseHairPartGroupPresetId = bundleContext.context.assetStorage.AssetCatalog
          .GetAssetByName(baseHairPartGroupPresetName).id;
      var partGroup = PartGroup.CreateWithAssetId(
          restorationInfo,
          common,
          idGenerator,
          baseHairPartGroupPresetId);
      // Takes the override part of the preset's first part override, so the preset's first
      // override is assumed to be the hair part.
      var baseHairPart = partGroup.PartOverrides
          .First()
          .Value
          .OverridePart;
      // The part's first material override is cast to NonRemovableOverride, and any other kind
      // throws InvalidCastException. Its OverrideValueId is the key into common.Materials for the
      // material edited below.
      var originalBaseHairMaterialId = ((NonRemovableOverride)baseHairPart
              .MaterialOverrides.First()
              .Value)
          .OverrideWithDisableFlag.OverrideValueId;
      var baseHairMaterial = common.Materials[originalBaseHairMaterialId];
      {
        // V1VRoidFileToHairConverter writes the same id with the same "baseMale" element and 100,
        // so both hair paths leave the part with this reference.
        var partSetForOverridingId = "BlendShape.N00_BaseHair.Male";
        baseHairPart.BlendShapeReferences.Add(partSetForOverridingId,
            BlendShapeReference.Create(
                partSetForOverridingId,
                new BlendShapeBoneTransformReference(new[] {
                    new BlendShapeBoneTransformReference.Element(
                        "baseMale",
                        100)
                })));
      }

      {
        // Makes the material overridable, starting from white base and shade colors and the
        // default hair highlight and outline colors with weight 1.0. It outputs the id of the new
        // material value, which goes into the edit info.
        baseHairMaterial.SetForOverriding(
            idGenerator,
            common,
            new MaterialOverrideInitialValue(
                UnityEngine.Color.white,
                UnityEngine.Color.white,
                Colors.defaultHairMaterialHighlightColor,
                Colors.defaultHairMaterialOutlineColor,
                normalMapWeight: 1.0f,
                colorDisabled: false,
                shadeColorDisabled: false,
                emissionColorDisabled: false,
                normalMapWeightDisabled: false
            ),
            out var baseHairMaterialValueId);

        // The overlay color and its disable flag are stored as separate values in the collection,
        // so the texture tint can later be edited by id; the flag starts false.
        var overlayColorId = SpecificCollectionUtil.AddColor(
            idGenerator,
            collection,
            Colors.defaultHairMaterialColor);
        var overlayColorDisableFlagId = SpecificCollectionUtil.AddBool(
            idGenerator,
            collection,
            false);
        // Loads the texture as a color image and registers it as a colorable texture tied to the
        // overlay color and flag ids, at hair color priority and with no merge key. It returns the
        // image id and, through the out argument, a scale table for the edit info.
        var imageId = SpecificCollectionUtil.PickColorableTexture(
            bundleContext: bundleContext,
            collection: collection,
            mergeKey: null,
            sourceImage: ImageLoadUtil.ImageBytesToSourceImage(
                bundleContext,
                singleTextureInputData.textureBytes,
                grayscale: false,
                uvConversionMaterialId: null),
            overlayColorId: overlayColorId,
            disableFlagId: overlayColorDisableFlagId,
            priority: N00.TextureModifierPriorities.hairColorPriority,
            out var scaledWithOriginalScaleTable);
        // One image id feeds both the main and the shade texture slots.
        baseHairMaterial.TextureOverrideParameters["MainTexture"].SetSpecificOverrideId(imageId);
        baseHairMaterial.TextureOverrideParameters["ShadeTexture"].SetSpecificOverrideId(imageId);

        var editInfo = new BaseHairEditInfo(
            baseHairMaterialValueId,
            overlayColorId,
            overlayColorDisableFlagId,
            scaledWithOriginalScaleTable);

        // Adding the group here, after all edits, puts the fully configured preset into Base.
        collection.Base.PartGroups.Add(partGroup.Id, partGroup);
        return new InputDataConverter.Result<ISourceData>(
            sourceData: new SourceData(collection, editInfo),
            givenTransferableResourceName: null);
      }
    }
  }
}
