/*
 * Finds the glasses template element in an older-version file's transferable group and reads the
 * glasses values through that template and the one model it points at. The preset id, compat-keyed
 * blend shapes, frame and lens matcap images, materials and colorable textures are gathered into
 * the glasses source data.
 */
using CyveZo.TransferableGenerator.Definition;
using CyveZo.Common.SpecificTypes;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.TransferableTypes;
using Glasses = CyveZo.TransferableGenerator.SpecificCollectionGenerators.Glasses;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  /// <summary>
  /// Rebuilds glasses source data from an older-version file: the values are read from the
  /// group's glasses template, with the definition's defaults as fallback.
  /// </summary>
  public static class V1VRoidFileToGlassesConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      // Unlike the other V1 converters here, restoreAssets is not passed, so the loader's default
      // applies.
      var (transferables, transferableGroup) = V1VRoidFileUtil.GetModelAndTransferableGroup(
          bundleContext, inputData, transferableGroupDef.TransferableGroupType);
      var definition = ((PartTransferableGroupDef)transferableGroupDef)
          .GetChildSpecificCollectionGenerator<Glasses>().definition;

      // Only the first template of glasses type is used, and a group without one makes First throw
      // InvalidOperationException.
      var element = transferableGroup.EditableElements.Values.First(e =>
          e.Type == TransferableGroupEditableElementType.Template &&
          e.TemplateElement.Type == TransferableGroupEditableTemplateType.Glasses);
      var template = element.TemplateElement;
      // The model is the one the template element names, not the group's first transferable entry.
      var transferable = transferables[element.TransferableId];
      // The preset id is the first part group's asset resource name, and an empty PartGroups makes
      // First throw.
      var partGroupPresetId = transferable.Collection.Base.PartGroups.First().Value.Asset.ResourceName;

      var blendShapeValues = new Dictionary<string, float>();
      // Only blend shape items whose edit key maps to a compat key are kept, and unmapped ones are
      // dropped without a warning. Values land under the compat key with 0 as the fallback, so two
      // items sharing one compat key keep the later value.
      foreach (var item in template.Contents.Values) {
        if (item.Type == TransferableGroupEditableElementType.BlendShapeTransform &&
            SpecificCollectionGenerators.Clothing.GetCompatKeyFromEditKey(item.Key, out var compatKey)) {
          blendShapeValues[compatKey] = EditableElementUtil.GetBlendShapeTransform(template, transferable, item.Key, 0f);
        }
      }

      return new InputDataConverter.Result<ISourceData>(
          new Glasses.SourceData(
              EditableElementUtil.GetImage(template, transferable, definition.frameMatcapTextureEditKey, definition.frameMatcapTextureCreator),
              EditableElementUtil.GetImage(template, transferable, definition.lensMatcapTextureEditKey, definition.lensMatcapTextureCreator),
              partGroupPresetId,
              blendShapeValues,
              EditableElementUtil.GetMaterialOverrideValues(template, transferable, definition.frameMaterialEditDef, definition.frameMaterialOverrideInitialValue),
              EditableElementUtil.GetMaterialOverrideValues(template, transferable, definition.lensMaterialEditDef, definition.lensMaterialOverrideInitialValue),
              EditableElementUtil.GetColorableTextureValues(template, transferable, definition.frameColorableTextureEditDef, definition.frameColorableTextureInitialValues),
              EditableElementUtil.GetColorableTextureValues(template, transferable, definition.lensColorableTextureEditDef, definition.lensColorableTextureInitialValues)),
          null);
    }
  }
}
