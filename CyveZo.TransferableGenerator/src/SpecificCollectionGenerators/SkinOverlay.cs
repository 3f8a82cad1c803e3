/*
 * Builds the specific collection for a skin overlay: a texture whose single modifier recolors an
 * overlay image through a three-stop gradation map of shadow, main and highlight colors. Generate
 * first stores the three colors and two flags from the source data in a fresh collection.
 * PickSkinOverlayTexture then adds the image and a texture that refers to those ids. Finally each
 * id is published in the group's pointer collector under the edit key the Definition assigns to
 * it. Every new id comes from the generator shared through the bundle context, so the ids depend
 * on the order of these calls.
 */
using CyveZo.Common;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.EditableElement;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
  /// <summary>
  /// 顔スキン/体スキンにつけるオーバーレイテクスチャの生成
  /// </summary>
  public sealed class SkinOverlay : ISpecificCollectionGenerator<SkinOverlay.SourceData
    >
  {
    /// <summary>
    /// Input for one Generate call: the overlay image, the skin color modifier's three colors and
    /// disabled state, and a separate flag that turns off skin coloring. Dispose has nothing to
    /// release.
    /// </summary>
    public sealed class SourceData : ISourceData
    {
      public SourceImage Texture { get; }
      public SkinColorModifierValues SkinColorModifierValues { get; }
      public bool SkinColorDisabled { get; }

      public SourceData (SourceImage texture,
        SkinColorModifierValues skinColorModifierValues, bool skinColorDisabled)
      {
        this.Texture = texture;
        this.SkinColorModifierValues = skinColorModifierValues;
        this.SkinColorDisabled = skinColorDisabled;
      }

      public void Dispose ()
      {
      }
    }

    /// <summary>
    /// Fixed per-overlay settings: the texture merge key, the edit keys under which Generate
    /// publishes the image, colors and flags, and the modifier priority.
    /// </summary>
    public sealed class Definition
    {
      public readonly string textureMergeKey;
      public readonly SkinColorModifierEditDef skinColorModifierEditDef;
      public readonly SkinColorModifierValues skinColorModifierInitialValues;
      public readonly string mainImageEditKey;
      public readonly string skinColorDisableFlagEditKey;
      public readonly int priority;

      public Definition (
        string textureMergeKey, 
        SkinColorModifierEditDef skinColorModifierEditDef,
        SkinColorModifierValues skinColorModifierInitialValues,
        string mainImageEditKey,
        string skinColorDisableFlagEditKey,
        int priority)
      {
        this.textureMergeKey = textureMergeKey;
        this.skinColorModifierEditDef = skinColorModifierEditDef;
        this.skinColorModifierInitialValues = skinColorModifierInitialValues;
        this.mainImageEditKey = mainImageEditKey;
        this.skinColorDisableFlagEditKey = skinColorDisableFlagEditKey;
        this.priority = priority;
      }

      public static Definition Create (
        string textureMergeKey,
        SkinColorModifierEditDef skinColorModifierEditDef,
        SkinColorModifierValues skinColorModifierInitialValues,
        string mainImageEditKey,
        string skinColorDisableFlagEditKey,
        int priority)
        => new Definition (
          textureMergeKey, skinColorModifierEditDef,
          skinColorModifierInitialValues, mainImageEditKey,
          skinColorDisableFlagEditKey,
          priority);
    }

    public readonly Definition definition;

    /// <summary>
    /// Private, so instances are made through Create.
    /// </summary>
    SkinOverlay (Definition definition)
    {
      this.definition = definition;
    }

    public static SkinOverlay Create (
      SkinOverlay.Definition materialEditDef)
      => new SkinOverlay (materialEditDef);

    public Common.SpecificTypes.SpecificCollection Generate (
      TransferableContext transferableContext, SourceData sourceData)
    {
      // Ids are drawn from the generator shared by the whole bundle, so adding, removing or
      // reordering any call below changes every id handed out after it.
      var reproductiveRandomIdGenerator = transferableContext
        .transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;

      var pointerCollector = transferableContext.transferableGroupContext
        .pointerCollector;

      var collection = Common.SpecificTypes.SpecificCollection.CreateEmpty ();

      // Each AddColor and AddBool call stores the value in the collection and returns its id
      // string. The texture and the pointers are wired to these ids, not to the values.
      var shadowColor = SpecificCollectionUtil.AddColor (
        reproductiveRandomIdGenerator,
        collection, sourceData.SkinColorModifierValues.shadowColor);
      var mainColor = SpecificCollectionUtil.AddColor (
        reproductiveRandomIdGenerator,
        collection, sourceData.SkinColorModifierValues.mainColor);
      var highlightColor = SpecificCollectionUtil.AddColor (
        reproductiveRandomIdGenerator,
        collection, sourceData.SkinColorModifierValues.highlightColor);
      // These are two distinct flags. The modifier's own disabled value becomes the
      // TextureModifier's disable flag, while SkinColorDisabled is passed into the gradation map
      // modifier itself.
      var skinColorModifierDisableFlag = SpecificCollectionUtil.AddBool (
        reproductiveRandomIdGenerator,
        collection, sourceData.SkinColorModifierValues.disabled);
      var skinColorDisableFlag = SpecificCollectionUtil.AddBool (
        reproductiveRandomIdGenerator,
        collection, sourceData.SkinColorDisabled);

      // The returned value is the image key, not the texture id, so the main image edit key points
      // at the picked image.
      var mainImageId = PickSkinOverlayTexture (
        transferableContext.transferableGroupContext.bundleContext, collection,
        definition.textureMergeKey, sourceData.Texture,
        shadowColor, mainColor, highlightColor,
        skinColorModifierDisableFlag, skinColorDisableFlag,
        definition.priority);

      // Six pointers are registered, each tagged with this transferable's type: one image, three
      // colors and two flags.
      pointerCollector.Add (definition.mainImageEditKey,
        new TransferableTypeImagePointer (
          transferableContext.transferableType, mainImageId));
      pointerCollector.Add (
        definition.skinColorModifierEditDef.shadowColorEditKey,
        new TransferableTypeColorPointer (
          transferableContext.transferableType, shadowColor));
      pointerCollector.Add (
        definition.skinColorModifierEditDef.mainColorEditKey,
        new TransferableTypeColorPointer (
          transferableContext.transferableType, mainColor));
      pointerCollector.Add (
        definition.skinColorModifierEditDef.highlightColorEditKey,
        new TransferableTypeColorPointer (
          transferableContext.transferableType, highlightColor));
      pointerCollector.Add (
        definition.skinColorModifierEditDef.disableFlagEditKey,
        new TransferableTypeBoolPointer (
          transferableContext.transferableType,
          skinColorModifierDisableFlag));
      pointerCollector.Add (
        definition.skinColorDisableFlagEditKey,
        new TransferableTypeBoolPointer (
          transferableContext.transferableType, skinColorDisableFlag));

      return collection;
    }

    /// <summary>
    /// Adds the image to the collection, then one texture that merges under mergeKey and carries
    /// exactly one modifier. The texture id is drawn before the modifier id because the initializer
    /// sets Id before it builds Modifiers. Only ColorId is set on each strength/color pair, so
    /// their other members keep their defaults.
    /// </summary>
    static string PickSkinOverlayTexture (BundleContext bundleContext,
      Common.SpecificTypes.SpecificCollection collection, string mergeKey,
      SourceImage texture2d,
      string shadowColorId, string mainColorId, string highlightColorId,
      string disableFlagId, string skinColorDisableFlagId, int priority)
    {
      var imageKey = SpecificCollectionUtil.PickImage (
        bundleContext, collection, texture2d, true);
      var texture = new Common.SpecificTypes.Texture {
        Id = bundleContext.reproductiveRandomIdGenerator.GetNext (),
        ImageIdOverride = null,
        MergeKey = mergeKey,
        Modifiers = new System.Collections.Generic.List<
          Common.SpecificTypes.TextureModifier> {
          new Common.SpecificTypes.TextureModifier (
            bundleContext.reproductiveRandomIdGenerator.GetNext (),
            priority,
            disableFlagId,
            new Common.SpecificTypes.SkinGradationMapOverlayModifier (
              new Common.SpecificTypes.SkinGradationMapOverlayModifier.
                StrengthColorPair {
                  ColorId = shadowColorId
                },
              new Common.SpecificTypes.SkinGradationMapOverlayModifier.
                StrengthColorPair {
                  ColorId = mainColorId
                },
              new Common.SpecificTypes.SkinGradationMapOverlayModifier.
              StrengthColorPair {
                ColorId = highlightColorId
              },
              imageKey,
              skinColorDisableFlagId)
            )
        },
        NameOverride = null,
        ObjectNameOverride = null
      };

      // The texture is stored in the collection's Common part, and only the image key is returned
      // to the caller.
      collection.Common.AddTexture (texture);

      return imageKey;
    }
  }
}
