/*
 * Turns the user's edits, stored as keyed editable elements inside transferables, into typed
 * values (bool, float, Color, SourceImage), and builds material, texture, iris and skin value
 * objects from them. Each getter follows the same chain: find the element by key, check its
 * declared type, find the transferable that holds it (the group overloads do this by id in the
 * dictionary passed in), then read the value by the element's id from that transferable's Common
 * tables. A failure at any step returns the caller's default, so no getter throws on a missing
 * edit. The builder methods call one getter per field, each with its own default taken from an
 * initial-value object. The class holds no state; every method reads only its arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Common.TransferableTypes;
using CyveZo.TransferableGenerator.Definition;
using Color = UnityEngine.Color;

namespace CyveZo.TransferableGenerator
{
    /// <summary>
    /// Reads a user edit by key and falls back to the given default at the first missing or
    /// mismatched step. Each value type has two overloads, one for a whole group with transferables
    /// looked up by id, and one for a single template element with its transferable. Keep the pairs
    /// in step.
    /// </summary>
    internal static class EditableElementUtil
    {
        // 各種デフォルト値が取れるバージョン
        internal static bool GetBool(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, string key, bool defaultValue)
        {
            // A key missing from the group is an ordinary case and returns the default silently.
            // Only a type mismatch or a broken reference is logged as a warning.
            if(!transferableGroup.EditableElements.TryGetValue(key, out var editableElement))
            {
                // A group with no element under this key is the common case for values the user
                // never edited, so no log is written here.
                return defaultValue;
            }
            // The type tag decides which sub-element is valid, so it must be checked before
            // BoolElement is read; a Float or Color element stored under a bool key ends here with
            // a warning.
            if(editableElement.Type != TransferableGroupEditableElementType.Bool)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.Bool} but {editableElement.Type}");
                return defaultValue;
            }
            // Only the sub-element that matches Type is used, and its BoolId is the key into the
            // value table, not the edit key itself.
            TransferableGroupEditableBoolElement boolElement = editableElement.BoolElement;
            // The element holds only the id of the transferable that stores its value. That id is
            // resolved against the dictionary passed in, not inside the group.
            if(!transferables.TryGetValue(editableElement.TransferableId, out var transferable))
            {
                // The transferable id on the element can point to a transferable the caller did
                // not include in the dictionary; that case is logged and falls back rather than
                // throwing.
                Debug.LogWarning($"Transferable pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            // The value lives in the transferable's Common.Bools table under BoolId, so an element
            // can exist and still have no stored value.
            if(!transferable.Collection.Common.Bools.TryGetValue(boolElement.BoolId, out var boolVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            // A stored value is returned even when it equals the default, so callers cannot tell
            // from the result which path was taken.
            return boolVO.Value;
        }
        /// <summary>
        /// Template variant: the transferable is given directly, so there is no id lookup step, and
        /// the keys come from the template's Contents rather than the group's EditableElements.
        /// </summary>
        internal static bool GetBool(TransferableGroupEditableTemplateElement templateElement, Transferable transferable, string key, bool defaultValue)
        {
            // Contents plays the role that EditableElements plays in the group overload; a missing
            // key is again silent.
            if(!templateElement.Contents.TryGetValue(key, out var content))
            {
                return defaultValue;
            }
            // Same type guard as the group overload; for example, a Color content under a bool key
            // logs a warning and returns defaultValue.
            if(content.Type != TransferableGroupEditableElementType.Bool)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.Bool} but {content.Type}");
                return defaultValue;
            }
            // With no transferable id to resolve, the only remaining lookup is BoolId in the
            // transferable the caller supplied.
            TransferableGroupEditableBoolElement boolElement = content.BoolElement;
            // The caller is responsible for passing the transferable that matches this template
            // element; the method cannot check that the two belong together.
            if(!transferable.Collection.Common.Bools.TryGetValue(boolElement.BoolId, out var boolVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            // Any value found here is returned unchanged, with no range or consistency check.
            return boolVO.Value;
        }
        /// <summary>
        /// Same lookup chain as GetBool, reading from the Floats table.
        /// </summary>
        internal static float GetFloat(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, string key, float defaultValue)
        {
            // Apart from the table and element type, this overload and GetBool follow the same
            // steps, so a change to one fallback rule should be made in each getter.
            if(!transferableGroup.EditableElements.TryGetValue(key, out var editableElement))
            {
                return defaultValue;
            }
            // A BlendShapeTransform element is rejected here even though it also stores a float;
            // GetBlendShapeTransform must be used for those keys.
            if(editableElement.Type != TransferableGroupEditableElementType.Float)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.Float} but {editableElement.Type}");
                return defaultValue;
            }
            TransferableGroupEditableFloatElement floatElement = editableElement.FloatElement;
            // The transferable is found through the element's TransferableId in the dictionary
            // passed in, not through the group.
            if(!transferables.TryGetValue(editableElement.TransferableId, out var transferable))
            {
                Debug.LogWarning($"Transferable pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            // FloatId indexes Common.Floats; a missing entry gives the default with a warning.
            if(!transferable.Collection.Common.Floats.TryGetValue(floatElement.FloatId, out var floatVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            // The float is returned as stored; no clamping is applied, so a weight outside any
            // expected range passes straight through.
            return floatVO.Value;
        }
        /// <summary>
        /// Template overload of GetFloat: the same type guard and Floats lookup, with the
        /// transferable given directly instead of found by id.
        /// </summary>
        internal static float GetFloat(TransferableGroupEditableTemplateElement templateElement, Transferable transferable, string key, float defaultValue)
        {
            // A key absent from the template's Contents returns defaultValue without a log.
            if(!templateElement.Contents.TryGetValue(key, out var content))
            {
                return defaultValue;
            }
            // Only Float contents are accepted; BlendShapeTransform contents under this key log
            // and fall back.
            if(content.Type != TransferableGroupEditableElementType.Float)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.Float} but {content.Type}");
                return defaultValue;
            }
            // FloatElement is read only after the type check confirmed it is the active
            // sub-element.
            TransferableGroupEditableFloatElement floatElement = content.FloatElement;
            // Reads the Floats table of the supplied transferable; the lookup key is FloatId, not
            // the edit key.
            if(!transferable.Collection.Common.Floats.TryGetValue(floatElement.FloatId, out var floatVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            // The value is returned as stored, with no range check.
            return floatVO.Value;
        }
        /// <summary>
        /// Blend shape transforms keep their value in the Floats table, like plain floats, but
        /// under their own element type. A Float element under this key is rejected and gives the
        /// default.
        /// </summary>
        internal static float GetBlendShapeTransform(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, string key, float defaultValue)
        {
            // A missing key is silent here too, matching every other getter in the class.
            if(!transferableGroup.EditableElements.TryGetValue(key, out var editableElement))
            {
                return defaultValue;
            }
            // The check is on the element type, not on the table, so a plain Float element under
            // this key is refused even though its value sits in the same Floats table.
            if(editableElement.Type != TransferableGroupEditableElementType.BlendShapeTransform)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.BlendShapeTransform} but {editableElement.Type}");
                return defaultValue;
            }
            // The blend shape sub-element carries its own FloatId, read only once its type is
            // confirmed.
            TransferableGroupEditableBlendShapeTransformElement blendShapeTransformElement = editableElement.BlendShapeTransformElement;
            // TransferableId resolves against the dictionary passed in; an id missing from it logs
            // a warning and returns the default.
            if(!transferables.TryGetValue(editableElement.TransferableId, out var transferable))
            {
                Debug.LogWarning($"Transferable pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            // Blend shape values share Common.Floats with plain floats, so a float element and a
            // blend shape element holding the same id would read the same stored number.
            if(!transferable.Collection.Common.Floats.TryGetValue(blendShapeTransformElement.FloatId, out var floatVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            return floatVO.Value;
        }
        /// <summary>
        /// Template overload of GetBlendShapeTransform; the transferable comes from the caller, so
        /// there is no id lookup step.
        /// </summary>
        internal static float GetBlendShapeTransform(TransferableGroupEditableTemplateElement templateElement, Transferable transferable, string key, float defaultValue)
        {
            if(!templateElement.Contents.TryGetValue(key, out var content))
            {
                return defaultValue;
            }
            // Only BlendShapeTransform contents pass; for example, a Float content under this key
            // logs a warning and returns defaultValue.
            if(content.Type != TransferableGroupEditableElementType.BlendShapeTransform)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.BlendShapeTransform} but {content.Type}");
                return defaultValue;
            }
            // The sub-element is read after the type guard, as in the other template getters.
            TransferableGroupEditableBlendShapeTransformElement blendShapeTransformElement = content.BlendShapeTransformElement;
            // The FloatId is looked up in the Floats table of the given transferable; a miss logs
            // a warning and gives the default.
            if(!transferable.Collection.Common.Floats.TryGetValue(blendShapeTransformElement.FloatId, out var floatVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            return floatVO.Value;
        }
        /// <summary>
        /// Same lookup chain as GetBool, reading from the Colors table.
        /// </summary>
        internal static Color GetColor(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, string key, Color defaultValue)
        {
            // Colour keys follow the same silent fallback for a missing key as the other getters.
            if(!transferableGroup.EditableElements.TryGetValue(key, out var editableElement))
            {
                return defaultValue;
            }
            // A non-Color element under this key logs its actual type and returns defaultValue.
            if(editableElement.Type != TransferableGroupEditableElementType.Color)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.Color} but {editableElement.Type}");
                return defaultValue;
            }
            // ColorElement supplies the ColorId used for the value lookup below.
            TransferableGroupEditableColorElement colorElement = editableElement.ColorElement;
            // The holding transferable must be in the dictionary passed in, or the colour falls
            // back to the default.
            if(!transferables.TryGetValue(editableElement.TransferableId, out var transferable))
            {
                Debug.LogWarning($"Transferable pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            // Colours are read from Common.Colors under ColorId and returned as stored UnityEngine
            // Color values, with no conversion.
            if(!transferable.Collection.Common.Colors.TryGetValue(colorElement.ColorId, out var colorVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            return colorVO.Value;
        }
        /// <summary>
        /// Template overload of GetColor; the material, texture and skin builders rely on these two
        /// colour getters for most of their fields.
        /// </summary>
        internal static Color GetColor(TransferableGroupEditableTemplateElement templateElement, Transferable transferable, string key, Color defaultValue)
        {
            if(!templateElement.Contents.TryGetValue(key, out var content))
            {
                return defaultValue;
            }
            // The type guard matches the group overload, so both paths reject the same wrong-typed
            // contents.
            if(content.Type != TransferableGroupEditableElementType.Color)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.Color} but {content.Type}");
                return defaultValue;
            }
            TransferableGroupEditableColorElement colorElement = content.ColorElement;
            // The Colors table of the supplied transferable is searched by ColorId; a miss logs a
            // warning and gives the default.
            if(!transferable.Collection.Common.Colors.TryGetValue(colorElement.ColorId, out var colorVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValue;
            }
            return colorVO.Value;
        }
        /// <summary>
        /// The default comes from a factory, so a fresh SourceImage is built only when it is needed
        /// and no default instance is shared between calls. The factory runs once on every fallback
        /// path.
        /// </summary>
        internal static SourceImage GetImage(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, string key, Func<SourceImage> defaultValueCreator)
        {
            // Each early return calls the factory; only the paths that build an image from the
            // stored value skip it.
            if(!transferableGroup.EditableElements.TryGetValue(key, out var editableElement))
            {
                return defaultValueCreator.Invoke();
            }
            // A wrong element type logs a warning, then builds the default through the factory.
            if(editableElement.Type != TransferableGroupEditableElementType.Image)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.Image} but {editableElement.Type}");
                return defaultValueCreator.Invoke();
            }
            // ImageElement holds the ImageId used to find the image value object.
            TransferableGroupEditableImageElement imageElement = editableElement.ImageElement;
            // A missing transferable logs a warning and falls back through the factory, as in the
            // scalar getters.
            if(!transferables.TryGetValue(editableElement.TransferableId, out var transferable))
            {
                Debug.LogWarning($"Transferable pointed by EditableElement key {key} not found");
                return defaultValueCreator.Invoke();
            }
            // The image value object comes from Common.Images; unlike the scalar getters, it still
            // has to be turned into a SourceImage by its Type.
            if(!transferable.Collection.Common.Images.TryGetValue(imageElement.ImageId, out var imageVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValueCreator.Invoke();
            }
            // The value object's Type decides how a SourceImage is built; only the embedded and
            // editable cases produce an image from the user's data.
            switch(imageVO.Type)
            {
                // ImageType.None means no image was chosen, so the default is used quietly,
                // without a warning.
                case ImageType.AssetImage:
                    // An asset image stored in the value object is not resolved here; the factory
                    // default is returned with no warning.
                    return defaultValueCreator.Invoke();
                // Embedded images keep their bytes outside the value object, in the transferable's
                // blob store, reached by a blob id derived from the embedded image.
                case ImageType.EmbeddedImage:
                {
                    // The same fixed argument is passed in both GetImage overloads, so the two
                    // must stay in step or embedded images would be looked up under different blob
                    // ids.
                    string blobId = imageVO.EmbeddedImage.GetBlobId(100);
                    // A missing blob falls back to the default with no warning, unlike the other
                    // lookup failures in this class.
                    if(!transferable.Collection.Blob.Blobs.TryGetValue(blobId, out var blob))
                    {
                        // This fallback is reached when the embedded image refers to a blob the
                        // transferable does not contain.
                        return defaultValueCreator.Invoke();
                    }
                    // The blob bytes are decoded as PNG into a PlainImage and wrapped as a plain
                    // SourceImage; the false argument is the same in both overloads.
                    return SourceImage.CreatePlainImage(PlainImage.CreateFromPNGBytes(blob, false));
                }
                // Editable images need no blob lookup; the value object's EditableImage is wrapped
                // directly.
                case ImageType.EditableImage:
                    // Editable images are passed through as they are; only embedded ones are
                    // decoded from PNG bytes here.
                    return SourceImage.CreateEditableImage(imageVO.EditableImage);
                // Any Type value without its own case lands here, so a new image type yields the
                // default until a case is added to both overloads.
                default:
                    Debug.LogWarning($"Unknown image type: {imageVO.Type}");
                    return defaultValueCreator.Invoke();
            }
        }
        /// <summary>
        /// Template overload of GetImage; it shares the switch on image type and the factory
        /// fallbacks, but takes the transferable directly.
        /// </summary>
        internal static SourceImage GetImage(TransferableGroupEditableTemplateElement templateElement, Transferable transferable, string key, Func<SourceImage> defaultValueCreator)
        {
            if(!templateElement.Contents.TryGetValue(key, out var content))
            {
                return defaultValueCreator.Invoke();
            }
            if(content.Type != TransferableGroupEditableElementType.Image)
            {
                Debug.LogWarning($"EditableElement {key} is not {TransferableGroupEditableElementType.Image} but {content.Type}");
                return defaultValueCreator.Invoke();
            }
            TransferableGroupEditableImageElement imageElement = content.ImageElement;
            // With no transferable id to resolve, a missing ImageId in the supplied transferable
            // is the only lookup failure after the type guard.
            if(!transferable.Collection.Common.Images.TryGetValue(imageElement.ImageId, out var imageVO))
            {
                Debug.LogWarning($"ValueObject pointed by EditableElement key {key} not found");
                return defaultValueCreator.Invoke();
            }
            // The cases below must match the group overload, or the same stored image would
            // resolve differently on the two paths.
            switch(imageVO.Type)
            {
                // An asset image falls back to the factory default without a warning, as in the
                // group overload.
                case ImageType.AssetImage:
                    return defaultValueCreator.Invoke();
                case ImageType.EmbeddedImage:
                {
                    // The blob id is derived with the same argument as in the group overload, so
                    // both paths read the same blob.
                    string blobId = imageVO.EmbeddedImage.GetBlobId(100);
                    // A missing blob returns the factory default silently, the same as in the
                    // group overload.
                    if(!transferable.Collection.Blob.Blobs.TryGetValue(blobId, out var blob))
                    {
                        return defaultValueCreator.Invoke();
                    }
                    // Embedded bytes are decoded as PNG and wrapped as a plain image, identical to
                    // the group overload.
                    return SourceImage.CreatePlainImage(PlainImage.CreateFromPNGBytes(blob, false));
                }
                case ImageType.EditableImage:
                    // The editable image is wrapped as it is, with no decoding.
                    return SourceImage.CreateEditableImage(imageVO.EditableImage);
                // Unknown types log and fall back through the factory.
                default:
                    Debug.LogWarning($"Unknown image type: {imageVO.Type}");
                    return defaultValueCreator.Invoke();
            }
        }

        // 値構築部分をまとめるバージョン
        public static MaterialOverrideInitialValue GetMaterialOverrideValues(
            TransferableGroup transferableGroup,
            IReadOnlyDictionary<string, Transferable> transferables,
            MaterialEditDef materialEditDef,
            MaterialOverrideInitialValue initialValue)
        {
            // Every field falls back on its own, so a group that sets only some keys still gets a
            // full value, with the rest taken from initialValue.
            return new MaterialOverrideInitialValue(
                GetColor(transferableGroup, transferables, materialEditDef.colorEditKey, initialValue.color),
                GetColor(transferableGroup, transferables, materialEditDef.shadeColorEditKey, initialValue.shadeColor),
                GetColor(transferableGroup, transferables, materialEditDef.emissionColorEditKey, initialValue.emissionColor),
                GetColor(transferableGroup, transferables, materialEditDef.outlineColorEditKey, initialValue.outlineColor),
                GetFloat(transferableGroup, transferables, materialEditDef.normalWeightEditKey, initialValue.normalMapWeight),
                GetBool(transferableGroup, transferables, materialEditDef.colorDisableFlagEditKey, initialValue.colorDisabled),
                GetBool(transferableGroup, transferables, materialEditDef.shadeColorDisableFlagEditKey, initialValue.shadeColorDisabled),
                GetBool(transferableGroup, transferables, materialEditDef.emissionColorDisableFlagEditKey, initialValue.emissionColorDisabled),
                GetBool(transferableGroup, transferables, materialEditDef.normalWeightDisableFlagEditKey, initialValue.normalMapWeightDisabled)
            );
        }
        /// <summary>
        /// Template version of the material builder: the same nine fields in the same order, read
        /// from the template's Contents against one transferable.
        /// </summary>
        public static MaterialOverrideInitialValue GetMaterialOverrideValues(
            TransferableGroupEditableTemplateElement templateElement,
            Transferable transferable,
            MaterialEditDef materialEditDef,
            MaterialOverrideInitialValue initialValue)
        {
            // For example, if Contents holds only colorEditKey as a Color, the result has that
            // colour plus the other eight values copied from initialValue.
            return new MaterialOverrideInitialValue(
                GetColor(templateElement, transferable, materialEditDef.colorEditKey, initialValue.color),
                GetColor(templateElement, transferable, materialEditDef.shadeColorEditKey, initialValue.shadeColor),
                GetColor(templateElement, transferable, materialEditDef.emissionColorEditKey, initialValue.emissionColor),
                GetColor(templateElement, transferable, materialEditDef.outlineColorEditKey, initialValue.outlineColor),
                GetFloat(templateElement, transferable, materialEditDef.normalWeightEditKey, initialValue.normalMapWeight),
                GetBool(templateElement, transferable, materialEditDef.colorDisableFlagEditKey, initialValue.colorDisabled),
                GetBool(templateElement, transferable, materialEditDef.shadeColorDisableFlagEditKey, initialValue.shadeColorDisabled),
                GetBool(templateElement, transferable, materialEditDef.emissionColorDisableFlagEditKey, initialValue.emissionColorDisabled),
                GetBool(templateElement, transferable, materialEditDef.normalWeightDisableFlagEditKey, initialValue.normalMapWeightDisabled)
            );
        }
        /// <summary>
        /// Builds one colorable texture from three keys; overlay colour, main image and disable
        /// flag each fall back on their own.
        /// </summary>
        public static ColorableTextureValues GetColorableTextureValues(
            TransferableGroup transferableGroup,
            IReadOnlyDictionary<string, Transferable> transferables,
            ColorableTextureEditDef colorableTextureEditDef,
            ColorableTextureInitialValues initialValue)
        {
            // The image is read with a factory default, so the main image is created only if the
            // user's edit does not supply one.
            return new ColorableTextureValues(
                GetColor(transferableGroup, transferables, colorableTextureEditDef.overlayColorEditKey, initialValue.overlayColor),
                GetImage(transferableGroup, transferables, colorableTextureEditDef.mainImageEditKey, initialValue.mainImageCreator),
                GetBool(transferableGroup, transferables, colorableTextureEditDef.disableFlagEditKey, initialValue.disabled)
            );
        }
        /// <summary>
        /// Template version of GetColorableTextureValues; the image default again goes through
        /// initialValue.mainImageCreator, so it is built only on a fallback.
        /// </summary>
        public static ColorableTextureValues GetColorableTextureValues(
            TransferableGroupEditableTemplateElement templateElement,
            Transferable transferable,
            ColorableTextureEditDef colorableTextureEditDef,
            ColorableTextureInitialValues initialValue)
        {
            // The argument order must match the group overload so both paths fill the same
            // constructor slots.
            return new ColorableTextureValues(
                GetColor(templateElement, transferable, colorableTextureEditDef.overlayColorEditKey, initialValue.overlayColor),
                GetImage(templateElement, transferable, colorableTextureEditDef.mainImageEditKey, initialValue.mainImageCreator),
                GetBool(templateElement, transferable, colorableTextureEditDef.disableFlagEditKey, initialValue.disabled)
            );
        }
        /// <summary>
        /// Takes ColorableTextureInitialValues, the same initial-value type as
        /// GetColorableTextureValues, so one set of defaults can seed both a colorable texture and
        /// an iris.
        /// </summary>
        public static IrisTextureValues GetIrisTextureValues(
            TransferableGroup transferableGroup,
            IReadOnlyDictionary<string, Transferable> transferables,
            IrisTextureEditDef irisTextureEditDef,
            ColorableTextureInitialValues initialValue)
        {
            // The left and right overlay colours share one default, initialValue.overlayColor. The
            // overlay disable flag reuses initialValue.disabled as its default.
            return new IrisTextureValues(
                GetColor(transferableGroup, transferables, irisTextureEditDef.leftOverlayColorEditKey, initialValue.overlayColor),
                GetColor(transferableGroup, transferables, irisTextureEditDef.rightOverlayColorEditKey, initialValue.overlayColor),
                GetImage(transferableGroup, transferables, irisTextureEditDef.mainImageEditKey, initialValue.mainImageCreator),
                GetBool(transferableGroup, transferables, irisTextureEditDef.overlayColorDisableFlagEditKey, initialValue.disabled)
            );
        }
        /// <summary>
        /// There is only a group overload here; no template-element version is shown for skin
        /// colours. The constructor's argument order (shadow, main, highlight) differs from the
        /// order of fields in the edit definition.
        /// </summary>
        public static SkinColorModifierValues GetSkinColorModifierValues(
            TransferableGroup transferableGroup,
            IReadOnlyDictionary<string, Transferable> transferables,
            SkinColorModifierEditDef skinColorModifierEditDef,
            SkinColorModifierValues initialValue)
        {
            // The initial value has the same type as the result, so passing back an earlier result
            // as initialValue keeps each of its four fields whenever the group has no usable edit
            // for that key.
            return new SkinColorModifierValues(
                GetColor(transferableGroup, transferables, skinColorModifierEditDef.shadowColorEditKey, initialValue.shadowColor),
                GetColor(transferableGroup, transferables, skinColorModifierEditDef.mainColorEditKey, initialValue.mainColor),
                GetColor(transferableGroup, transferables, skinColorModifierEditDef.highlightColorEditKey, initialValue.highlightColor),
                GetBool(transferableGroup, transferables, skinColorModifierEditDef.disableFlagEditKey, initialValue.disabled)
            );
        }
    }
}
