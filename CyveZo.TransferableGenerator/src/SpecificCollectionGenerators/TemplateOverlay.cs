/*
 * Builds the collection for an editable template overlay: one recolorable overlay texture,
 * optionally paired with a mesh override. Generate stores the overlay color and two flags in a
 * fresh collection and lets SpecificCollectionUtil.PickOverlayTexture add the image and texture.
 * It gathers the image, color and disable-flag pointers in a local template collector. That
 * collector is then published as one template pointer in the group's pointer collector, tied to
 * this transferable's generation key and the Overlay template type, instead of as separate
 * entries.
 */
using CyveZo.Common;
using CyveZo.Common.TransferableTypes;
using CyveZo.Protobuf;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.EditableElement;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
  /// <summary>
  /// 色変え可能なテクスチャを含むテンプレートの生成
  /// </summary>
  public sealed class TemplateOverlay :
    ISpecificCollectionGenerator<TemplateOverlay.SourceData>
  {
    /// <summary>
    /// Input for one Generate call: the colorable texture values (image, overlay color, disabled
    /// flag) and a display name. Dispose has nothing to release.
    /// </summary>
    public sealed class SourceData : ISourceData
    {
      public ColorableTextureValues Texture { get; }
      public readonly LocalizedString displayName;

      public SourceData (ColorableTextureValues texture,
        LocalizedString displayName)
      {
        this.Texture = texture;
        this.displayName = displayName;
      }

      public void Dispose ()
      {
      }
    }

    /// <summary>
    /// Key and single flag for the optional mesh override. When the Definition holds none, no
    /// override is added.
    /// </summary>
    public struct MeshOverrideInfo
    {
      public string key;
      public string flag;
    }

    public sealed class Definition
    {
      public readonly string textureMergeKey;
      public readonly ColorableTextureEditDef colorableTextureEditDef;
      public readonly ColorableTextureInitialValues colorableTextureInitialValues;
      public readonly int overlayPriority;
      public readonly MeshOverrideInfo? meshOverrideInfo;

      public Definition (
        string textureMergeKey,
        ColorableTextureEditDef colorableTextureEditDef,
        ColorableTextureInitialValues colorableTextureInitialValues,
        int overlayPriority,
        MeshOverrideInfo? meshOverrideInfo)
      {
        this.textureMergeKey = textureMergeKey;
        this.colorableTextureEditDef = colorableTextureEditDef;
        this.colorableTextureInitialValues = colorableTextureInitialValues;
        this.overlayPriority = overlayPriority;
        this.meshOverrideInfo = meshOverrideInfo;
      }

      public static Definition Create (
        string textureMergeKey,
        ColorableTextureEditDef colorableTextureEditDef,
        ColorableTextureInitialValues colorableTextureInitialValues,
        int overlayPriority,
        MeshOverrideInfo? meshOverrideInfo)
        => new Definition (
          textureMergeKey, colorableTextureEditDef,
          colorableTextureInitialValues,
          overlayPriority, meshOverrideInfo);
    }

    public readonly Definition definition;

    TemplateOverlay (Definition definition)
    {
      this.definition = definition;
    }

    public static TemplateOverlay Create (Definition definition)
      => new TemplateOverlay (definition);

    public Common.SpecificTypes.SpecificCollection Generate (
      TransferableContext transferableContext, SourceData sourceData)
    {
      var reproductiveRandomIdGenerator = transferableContext
        .transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;

      // A per-call collector, so these three pointers end up grouped under one template entry
      // instead of being added to the group directly.
      var templatePointerCollector = new TemplatePointerCollector ();

      var collection = Common.SpecificTypes.SpecificCollection.CreateEmpty ();

      // The override is stored under a freshly drawn id and carries just the one flag, priority 0
      // and no entries. Because that id is only drawn when an override exists, its presence shifts
      // every later id from the shared generator.
      if (definition.meshOverrideInfo.HasValue) {
        collection.Base.MeshOverrides [
          reproductiveRandomIdGenerator.GetNext ()] =
          new Common.AssetTypes.MeshOverride {
            Key = definition.meshOverrideInfo.Value.key,
            Flags = new [] {
              definition.meshOverrideInfo.Value.flag
            },
            Priority = 0,
            Entries = new Common.AssetTypes.MeshOverrideEntry [0]
          };
      }

      var overlayColor = SpecificCollectionUtil.AddColor (
        reproductiveRandomIdGenerator,
        collection, sourceData.Texture.overlayColor);

      // The overlay color's own disable flag is always stored as false and gets no pointer, so
      // only the texture-wide disabled flag is exposed for editing.
      var overlayColorDisableFlag = SpecificCollectionUtil.AddBool (
        reproductiveRandomIdGenerator, collection, false);

      var disableFlag = SpecificCollectionUtil.AddBool (
        reproductiveRandomIdGenerator, collection, sourceData.Texture.disabled);

      // The image id comes back through the out parameter, and the image pointer refers to it.
      SpecificCollectionUtil.PickOverlayTexture (
        transferableContext.transferableGroupContext.bundleContext, collection,
        definition.textureMergeKey, sourceData.Texture.mainImage,
        overlayColor, overlayColorDisableFlag, disableFlag,
        definition.overlayPriority,
        out string mainImageId);

      templatePointerCollector.Add (
        definition.colorableTextureEditDef.mainImageEditKey,
        new TransferableTypeImagePointer (
          transferableContext.transferableType, mainImageId));
      templatePointerCollector.Add (
        definition.colorableTextureEditDef.overlayColorEditKey,
        new TransferableTypeColorPointer (
          transferableContext.transferableType, overlayColor));
      templatePointerCollector.Add (
        definition.colorableTextureEditDef.disableFlagEditKey,
        new TransferableTypeBoolPointer (
          transferableContext.transferableType, disableFlag));

      // The group-level key is "Template_" followed by one more id drawn from the shared
      // generator, so each call registers under a key of its own as long as the generator's ids
      // differ.
      transferableContext.transferableGroupContext.pointerCollector.Add (
        "Template_" + reproductiveRandomIdGenerator.GetNext (),
        new GenerationKeyTemplatePointer (
          transferableContext.transferableGenerationKey,
          TransferableGroupEditableTemplateType.Overlay,
          templatePointerCollector));

      return collection;
    }
  }
}
