/*
 * Reads an attachment's editable state back out of a loaded model file. It gets the model map and
 * the transferable group for this definition's group type. From those it pulls material override
 * values, colorable texture values, the first transferable's first part group preset name and
 * blend shape transforms. Each EditableElementUtil call receives the Attachment generator's
 * matching edit def and initial values from its definition.
 */
using System.Linq;
using UnityEngine;
using CyveZo.Common.TransferableTypes;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.TransferableGenerator.Definition;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.Attachment;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public static class V1VRoidFileToAttachmentConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      // restoreAssets is true, so the model's assets are restored while it is loaded.
      var (modelMap, transferableGroup) = V1VRoidFileUtil.GetModelAndTransferableGroup(
          bundleContext,
          inputData,
          transferableGroupDef.TransferableGroupType,
          restoreAssets: true);

      // The definition must be a PartTransferableGroupDef, or the cast throws. Its Attachment
      // child generator supplies the edit defs and initial values used below.
      var attachmentSourceData = ((PartTransferableGroupDef)transferableGroupDef)
          .GetChildSpecificCollectionGenerator<SpecificCollectionGenerators.Attachment>();

      var materialOverrideInitialValue =
          EditableElementUtil.GetMaterialOverrideValues(
              transferableGroup,
              modelMap,
              attachmentSourceData.definition.materialEditDef,
              attachmentSourceData.definition.materialOverrideInitialValue);

      var colorableTextureValues = EditableElementUtil.GetColorableTextureValues(
          transferableGroup,
          modelMap,
          attachmentSourceData.definition.colorableTextureEditDef,
          attachmentSourceData.definition.colorableTextureInitialValues);

      // Only the first Transferable entry is used; more than one only logs a warning.
      if (transferableGroup.Entries.Count(entry =>
          entry.Type == TransferableGroupEntryType.Transferable) >= 2) {
        Debug.LogWarning("Transferable count is more than two, using first one");
      }

      // Enumerable.First throws InvalidOperationException when the group has no Transferable
      // entry, because no zero count is checked before it.
      var transferableId = transferableGroup
          .Entries
          .First(entry => entry.Type == TransferableGroupEntryType.Transferable)
          .TransferableId;
      var transferable = modelMap[transferableId];

      if (transferable.Collection.Base.PartGroups.Count >= 2) {
        Debug.LogWarning("PartGroup count is more than two, using first one");
      }

      // The resource name of the first part group's asset becomes the preset id; a collection with
      // no part groups makes First throw.
      var partGroupPresetId = transferable.Collection.Base.PartGroups.First().Value.Asset.ResourceName;

      var blendShapeTransforms = new System.Collections.Generic.Dictionary<string, float>();
      // Only BlendShapeTransform elements are used; other element types are ignored.
      foreach (var editableElement in transferableGroup.EditableElements.Values) {
        if (editableElement.Type ==
            TransferableGroupEditableElementType.BlendShapeTransform) {
          // The call returns whether the edit key could be mapped and sets compatKey through the
          // out argument. On false, the element is logged and skipped.
          var blendShapeAssetResourceName =
              SpecificCollectionGenerators.Clothing.GetCompatKeyFromEditKey(
                  editableElement.Key,
                  out var compatKey);
          if (!blendShapeAssetResourceName) {
            Debug.LogWarning(
                $"Failed to get compat key from edit key: {editableElement.Key}");
            continue;
          }

          // The default of 0.0 is passed as the last argument to GetBlendShapeTransform.
          var blendShapeTransformNumber = EditableElementUtil.GetBlendShapeTransform(
              transferableGroup,
              modelMap,
              editableElement.Key,
              0.0f);

          // Results are keyed by compat key, so if two edit keys map to the same compat key, the
          // later element's value is kept.
          blendShapeTransforms[compatKey] = blendShapeTransformNumber;
        }
      }

      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              colorableTextureValues,
              partGroupPresetId,
              blendShapeTransforms,
              materialOverrideInitialValue),
          givenTransferableResourceName: null);
    }
  }
}
