/*
 * Holds nine edit keys for one material's editable values and registers each key, paired with a
 * typed pointer, into a pointer collector. Create or CreateDefaultWithPrefix builds the immutable
 * key set. AddToPointerCollector and AddToTemplatePointerCollector then bind every key to the
 * matching id in a MaterialOverrideIdInfo, all under one transferable type. Four keys address
 * colors, one addresses a float normal map weight and four address boolean disable flags; the
 * outline color has no disable flag. The two registration methods add the same nine pairs in the
 * same order and differ only in the collector type they accept.
 */
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.TransferableGenerator.EditableElement;

namespace CyveZo.TransferableGenerator.Definition
{
    /// <summary>
    /// Instances cannot change after construction, and the private constructor forces creation
    /// through the static factories.
    /// </summary>
    public sealed class MaterialEditDef
    {
        /// <summary>
        /// Both registration methods bind the four color keys to color pointers,
        /// normalWeightEditKey to a float pointer and the four DisableFlag keys to bool pointers.
        /// </summary>
        public readonly string colorEditKey;
        public readonly string shadeColorEditKey;
        public readonly string emissionColorEditKey;
        public readonly string outlineColorEditKey;
        public readonly string normalWeightEditKey;
        public readonly string colorDisableFlagEditKey;
        public readonly string shadeColorDisableFlagEditKey;
        public readonly string emissionColorDisableFlagEditKey;
        public readonly string normalWeightDisableFlagEditKey;

        private MaterialEditDef(
            string colorEditKey,
            string shadeColorEditKey,
            string emissionColorEditKey,
            string outlineColorEditKey,
            string normalWeightEditKey,
            string colorDisableFlagEditKey,
            string shadeColorDisableFlagEditKey,
            string emissionColorDisableFlagEditKey,
            string normalWeightDisableFlagEditKey)
        {
            this.colorEditKey = colorEditKey;
            this.shadeColorEditKey = shadeColorEditKey;
            this.emissionColorEditKey = emissionColorEditKey;
            this.outlineColorEditKey = outlineColorEditKey;
            this.normalWeightEditKey = normalWeightEditKey;
            this.colorDisableFlagEditKey = colorDisableFlagEditKey;
            this.shadeColorDisableFlagEditKey = shadeColorDisableFlagEditKey;
            this.emissionColorDisableFlagEditKey = emissionColorDisableFlagEditKey;
            this.normalWeightDisableFlagEditKey = normalWeightDisableFlagEditKey;
        }

        /// <summary>
        /// Takes the nine keys in field order and checks none of them, so null or duplicate keys
        /// pass through to the collectors unchanged.
        /// </summary>
        public static MaterialEditDef Create(string colorEditKey, string shadeColorEditKey, string emissionColorEditKey, string outlineColorEditKey, string normalWeightEditKey, string colorDisableFlagEditKey, string shadeColorDisableFlagEditKey, string emissionColorDisableFlagEditKey, string normalWeightDisableFlagEditKey)
        {
            return new MaterialEditDef(colorEditKey, shadeColorEditKey, emissionColorEditKey, outlineColorEditKey, normalWeightEditKey, colorDisableFlagEditKey, shadeColorDisableFlagEditKey, emissionColorDisableFlagEditKey, normalWeightDisableFlagEditKey);
        }

        /// <summary>
        /// Appends a fixed suffix to the prefix for each key. For example, prefix "Hair" gives
        /// "Hair_MaterialColor" for the color key and "Hair_NormalMapWeightDisableFlag" for the
        /// last flag key, so two definitions built with the same prefix produce identical keys.
        /// </summary>
        public static MaterialEditDef CreateDefaultWithPrefix(string prefix)
        {
            return Create(
                prefix + "_MaterialColor",
                prefix + "_MaterialShadeColor",
                prefix + "_MaterialEmissionColor",
                prefix + "_MaterialOutlineColor",
                prefix + "_NormalMapWeight",
                prefix + "_MaterialColorDisableFlag",
                prefix + "_MaterialShadeColorDisableFlag",
                prefix + "_MaterialEmissionColorDisableFlag",
                prefix + "_NormalMapWeightDisableFlag"
            );
        }

        /// <summary>
        /// Adds one entry per key, each pointer pairing the given transferable type with the id
        /// field of the same name in materialOverrideIdInfo. Whatever happens on a repeated key is
        /// decided by PointerCollector.Add.
        /// </summary>
        public void AddToPointerCollector(EditableElement.PointerCollector pointerCollector, string transferableType, MaterialOverrideIdInfo materialOverrideIdInfo)
        {
            pointerCollector.Add(colorEditKey, new TransferableTypeColorPointer(transferableType, materialOverrideIdInfo.colorId));
            pointerCollector.Add(shadeColorEditKey, new TransferableTypeColorPointer(transferableType, materialOverrideIdInfo.shadeColorId));
            pointerCollector.Add(emissionColorEditKey, new TransferableTypeColorPointer(transferableType, materialOverrideIdInfo.emissionColorId));
            pointerCollector.Add(outlineColorEditKey, new TransferableTypeColorPointer(transferableType, materialOverrideIdInfo.outlineColorId));
            // The normal map weight is the only numeric value, hence a float pointer instead of a
            // color pointer.
            pointerCollector.Add(normalWeightEditKey, new TransferableTypeFloatPointer(transferableType, materialOverrideIdInfo.normalMapWeightId));
            // The remaining four entries are boolean flags, one each for color, shade color,
            // emission color and normal map weight.
            pointerCollector.Add(colorDisableFlagEditKey, new TransferableTypeBoolPointer(transferableType, materialOverrideIdInfo.colorDisableFlagId));
            pointerCollector.Add(shadeColorDisableFlagEditKey, new TransferableTypeBoolPointer(transferableType, materialOverrideIdInfo.shadeColorDisableFlagId));
            pointerCollector.Add(emissionColorDisableFlagEditKey, new TransferableTypeBoolPointer(transferableType, materialOverrideIdInfo.emissionColorDisableFlagId));
            pointerCollector.Add(normalWeightDisableFlagEditKey, new TransferableTypeBoolPointer(transferableType, materialOverrideIdInfo.normalMapWeightDisableFlagId));
        }

        /// <summary>
        /// Mirrors AddToPointerCollector entry for entry but targets a TemplatePointerCollector. A
        /// key or id added to one method must be added to the other so both collectors describe the
        /// same material.
        /// </summary>
        public void AddToTemplatePointerCollector(EditableElement.TemplatePointerCollector pointerCollector, string transferableType, MaterialOverrideIdInfo materialOverrideIdInfo)
        {
            pointerCollector.Add(colorEditKey, new TransferableTypeColorPointer(transferableType, materialOverrideIdInfo.colorId));
            pointerCollector.Add(shadeColorEditKey, new TransferableTypeColorPointer(transferableType, materialOverrideIdInfo.shadeColorId));
            pointerCollector.Add(emissionColorEditKey, new TransferableTypeColorPointer(transferableType, materialOverrideIdInfo.emissionColorId));
            pointerCollector.Add(outlineColorEditKey, new TransferableTypeColorPointer(transferableType, materialOverrideIdInfo.outlineColorId));
            pointerCollector.Add(normalWeightEditKey, new TransferableTypeFloatPointer(transferableType, materialOverrideIdInfo.normalMapWeightId));
            pointerCollector.Add(colorDisableFlagEditKey, new TransferableTypeBoolPointer(transferableType, materialOverrideIdInfo.colorDisableFlagId));
            pointerCollector.Add(shadeColorDisableFlagEditKey, new TransferableTypeBoolPointer(transferableType, materialOverrideIdInfo.shadeColorDisableFlagId));
            pointerCollector.Add(emissionColorDisableFlagEditKey, new TransferableTypeBoolPointer(transferableType, materialOverrideIdInfo.emissionColorDisableFlagId));
            pointerCollector.Add(normalWeightDisableFlagEditKey, new TransferableTypeBoolPointer(transferableType, materialOverrideIdInfo.normalMapWeightDisableFlagId));
        }
    }
}
