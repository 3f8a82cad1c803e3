/*
 * Produces hair source data from a loaded model file by reusing the file's own hair collection
 * instead of building a new one. It requires at least one Transferable entry and uses the first.
 * When the Hair generator has a definition, it gathers the ids behind the group's editable
 * elements into a BaseHairEditInfo, first adding a normal-weight float element if the group lacks
 * one. It then resets a fixed blend-shape reference on each overridden part. It returns the
 * changed collection with the edit info, which is null without a definition. The transferable
 * group and the collection are both modified in place.
 */
using System;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator.Definition;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.Hair;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public static class V1VRoidFileToHairConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      var (modelMap, transferableGroup) =
          V1VRoidFileUtil.GetModelAndTransferableGroup(
              bundleContext,
              inputData,
              transferableGroupDef.TransferableGroupType,
              restoreAssets: true);

      var hairSourceData = ((PartTransferableGroupDef)transferableGroupDef)
          .GetChildSpecificCollectionGenerator<SpecificCollectionGenerators.Hair>();

      // Zero Transferable entries throws with the group's id; more than one only logs a warning.
      var transferableCount = transferableGroup.Entries.Count(entry =>
          entry.Type == TransferableGroupEntryType.Transferable);
      if (transferableCount == 0) {
        throw new InvalidOperationException(
            $"No transferable in transferableGroup {transferableGroup.Header.Id}");
      }

      if (transferableCount > 1) {
        Debug.LogWarning("# of transferables is more than one, using first one");
      }

      var transferableId = transferableGroup
          .Entries
          .First(entry => entry.Type == TransferableGroupEntryType.Transferable)
          .TransferableId;
      var transferable = modelMap[transferableId];

      // This stays null when there is no definition, and the result then carries the collection
      // alone.
      SpecificCollectionGenerators.Hair.BaseHairEditInfo maybeEditInfo = null;
      if (hairSourceData.definition != null) {
        // The id info below reads the normal-weight element's FloatId, so a group without one gets
        // a new float of 1.0 in the transferable's collection and a float editable element
        // pointing at it, owned by this transferable's header id.
        if (!transferableGroup.EditableElements.ContainsKey(
            hairSourceData.definition.baseHairMaterialEditDef.normalWeightEditKey)) {
          var normalWeightId = SpecificCollectionUtil.AddFloat(
              bundleContext.reproductiveRandomIdGenerator,
              transferable.Collection,
              1.0f);
          transferableGroup.EditableElements.AddLast(
              hairSourceData.definition.baseHairMaterialEditDef
                  .normalWeightEditKey,
              TransferableGroupEditableElement.CreateFloatElement(
                  hairSourceData.definition.baseHairMaterialEditDef
                      .normalWeightEditKey,
                  transferable.Header.Id,
                  new TransferableGroupEditableFloatElement(
                      normalWeightId)));
        }

        // Logs the group's type id, its resource name and each editable element key, one per line.
        Debug.Log($"{transferableGroup.TypeId}\n"
                  + $"{transferableGroup.Header.ResourceName}\n"
                  + $"keys:\n" + string.Join("\n", transferableGroup
                      .EditableElements
                      .Select(e => e.Key)));
        // Each key is looked up in the group's editable elements, and the typed element that
        // matches is read: ColorElement for colors, FloatElement for the weight, BoolElement for
        // the flags. Only the normal-weight key is added above when missing, so the other keys
        // must already exist. The first argument is an empty string.
        var materialOverrideIdInfo = new Material.MaterialOverrideIdInfo(
            "",
            transferableGroup.EditableElements[
                    hairSourceData.definition.baseHairMaterialEditDef.colorEditKey]
                .ColorElement.ColorId,
            transferableGroup.EditableElements[
                    hairSourceData.definition.baseHairMaterialEditDef.shadeColorEditKey]
                .ColorElement.ColorId,
            transferableGroup.EditableElements[
                    hairSourceData.definition.baseHairMaterialEditDef
                        .emissionColorEditKey]
                .ColorElement.ColorId,
            transferableGroup.EditableElements[
                    hairSourceData.definition.baseHairMaterialEditDef
                        .outlineColorEditKey]
                .ColorElement.ColorId,
            transferableGroup.EditableElements[
                    hairSourceData.definition.baseHairMaterialEditDef
                        .normalWeightEditKey]
                .FloatElement.FloatId,
            transferableGroup.EditableElements[
                    hairSourceData.definition.baseHairMaterialEditDef
                        .colorDisableFlagEditKey]
                .BoolElement.BoolId,
            transferableGroup.EditableElements[
                    hairSourceData.definition.baseHairMaterialEditDef
                        .shadeColorDisableFlagEditKey]
                .BoolElement.BoolId,
            transferableGroup.EditableElements[
                    hairSourceData.definition.baseHairMaterialEditDef
                        .emissionColorDisableFlagEditKey]
                .BoolElement.BoolId,
            transferableGroup.EditableElements[
                    hairSourceData.definition.baseHairMaterialEditDef
                        .normalWeightDisableFlagEditKey]
                .BoolElement.BoolId);
        // The image, the overlay color and its flag come from the colorable texture edit def, not
        // the material edit def.
        var imageId = transferableGroup.EditableElements[
                hairSourceData.definition.baseHairColorableTextureEditDef
                    .mainImageEditKey]
            .ImageElement.ImageId;
        var overlayColorId = transferableGroup.EditableElements[
                hairSourceData.definition.baseHairColorableTextureEditDef
                    .overlayColorEditKey]
            .ColorElement.ColorId;
        var overlayColorDisableFlagId = transferableGroup.EditableElements[
                hairSourceData.definition.baseHairColorableTextureEditDef
                    .disableFlagEditKey]
            .BoolElement.BoolId;
        // This constructor takes the material override id info and the image id; the
        // single-texture hair converter instead passes a material value id and a scale table.
        maybeEditInfo = new SpecificCollectionGenerators.Hair.BaseHairEditInfo(
            materialOverrideIdInfo,
            overlayColorId,
            overlayColorDisableFlagId,
            imageId);
      }

      // Only part overrides whose Status is Override have their part changed; all others are left
      // as loaded.
      foreach (var partGroupEntry in transferable.Collection.Base.PartGroups) {
        foreach (var partOverride in partGroupEntry.Value
            .PartOverrides.Values) {
          if (partOverride.Status == PartOverrideStatus.Override) {
            var part = partOverride.OverridePart;
            var partSetForOverridingId = "BlendShape.N00_BaseHair.Male";
            // Removing before adding replaces any reference the file already holds under this id.
            // The part then carries the same "baseMale" reference that the single-texture hair
            // converter writes.
            part.BlendShapeReferences.Remove(partSetForOverridingId);
            part.BlendShapeReferences.Add(partSetForOverridingId,
                BlendShapeReference.Create(
                    partSetForOverridingId,
                    new BlendShapeBoneTransformReference(new[] {
                        new BlendShapeBoneTransformReference.Element(
                            "baseMale",
                            100)
                    })));
          }
        }
      }

      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              transferable.Collection,
              maybeEditInfo),
          givenTransferableResourceName: null);
    }
  }
}
