/*
 * Writes transferables and transferable groups through a DataWriter and returns whatever string
 * the writer gives back for each one. SaveTransferable wraps a ready specific collection in a
 * header made from a resource name and a localized string. SaveTransferableGroup builds a group in
 * three steps. First it resolves referenced and recommended group names, and single transferable
 * types, to ids in the writer's asset catalog. Then it adds clear entries as plain strings. Last,
 * it turns every editable pointer in a PointerCollector into an editable element keyed for
 * editing. Each method checks the resource name before it builds anything, so a bad name throws
 * and nothing reaches the writer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.TransferableTypes;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Protobuf;
using CyveZo.TransferableGenerator.EditableElement;
using Transferables = CyveZo.Protobuf.Transferables;

namespace CyveZo.TransferableGenerator {
    /// <summary>
    /// Stateless helpers; the only shared state is the two read-only patterns, which are never
    /// changed after type initialization.
    /// </summary>
    public static class TransferableUtil {
        /// <summary>
        /// Resource names and given ids allow only ASCII letters, digits, '/', '.' and '_', and
        /// must not be empty.
        /// </summary>
        private static readonly Regex s_validResourceNamePattern = new Regex(
            "^[a-zA-Z0-9/._]+$"
        );

        /// <summary>
        /// Same character set as the resource-name pattern. Only SaveTransferableGroup checks it,
        /// and only when a givenId is supplied.
        /// </summary>
        private static readonly Regex s_validIdPattern = new Regex(
            "^[a-zA-Z0-9/._]+$"
        );

        /// <summary>
        /// Uses givenResourceName when it is not null, otherwise derives a name from baseName and
        /// type; either way the name must match the pattern or an ArgumentException is thrown.
        /// </summary>
        public static string SaveTransferable(
            DataWriter dataWriter,
            string baseName,
            string type,
            Common.SpecificTypes.SpecificCollection collection,
            string givenResourceName,
            string localizationKey,
            string fallbackString,
            string userDefinedString
        ) {
            // When no name is given, it is derived from baseName and type, and the derived name
            // must pass the same check. For example, "hair/front_01" passes, "hair front" fails on
            // the space, and "" fails because the pattern needs at least one character.
            var resourceName = givenResourceName ?? ResourceNameUtil.GetTransferableResourceName(baseName, type);
            // The check runs before the header is built, so an invalid name throws before the
            // writer is called and nothing is written.
            if (!s_validResourceNamePattern.IsMatch(resourceName)) {
                throw new System.ArgumentException("ResourceName is invalid: " + resourceName);
            }
            // The localization key and the fallback string are set even when they are null; only
            // the user-defined string is treated as optional.
            var localizedString = new LocalizedString {
                LocalizationKey = localizationKey,
                FallbackString = fallbackString
            };
            // A null userDefinedString leaves that field unset instead of assigning null.
            if (userDefinedString != null) {
                localizedString.UserDefinedString = userDefinedString;
            }
            // The header is made from the checked resource name. TypeId and the collection are
            // taken exactly as passed in, with no check of type against the collection.
            var transferable = new Transferable {
                Header = TransferableHeader.CreateNew(
                    resourceName,
                    localizedString
                ),
                TypeId = type,
                Collection = collection
            };
            // Reads the resource name back from the header rather than the local variable. The
            // type parameters pair the common Transferable model with its Protobuf counterpart for
            // the writer's conversion.
            return dataWriter.AddTransferable<Transferable, Transferables::Transferable>(
                transferable.Header.ResourceName,
                type,
                transferable
            );
        }

        /// <summary>
        /// Builds a group with entries in a fixed order: referenced groups, single transferables by
        /// type, clears by type, clears by name, and recommended groups. It then adds the editable
        /// elements gathered in pointerCollector and writes the group.
        /// </summary>
        public static string SaveTransferableGroup(
            DataWriter dataWriter,
            string baseName,
            string type,
            string editType,
            IEnumerable<string> transferableTypes,
            IEnumerable<string> transferableGroupResourceNames,
            IEnumerable<string> clearingTransferableTypes,
            IEnumerable<string> clearingTransferableResourceNames,
            PointerCollector pointerCollector,
            IEnumerable<string> recommendedTransferableGroupResourceNames,
            IReadOnlyDictionary<string, string> transferableGenerationKeyToId,
            string givenResourceName,
            string givenId,
            string localizationKey,
            string fallbackString,
            string userDefinedString
        ) {
            // Same naming rule as SaveTransferable, but the fallback name comes from the
            // group-specific name builder.
            var resourceName = givenResourceName ?? ResourceNameUtil.GetTransferableGroupResourceName(baseName, type);
            if (!s_validResourceNamePattern.IsMatch(resourceName)) {
                throw new System.ArgumentException("ResourceName is invalid: " + resourceName);
            }
            // A null givenId is allowed and is passed to the writer unchanged.
            if (givenId != null && !s_validIdPattern.IsMatch(givenId)) {
                throw new System.ArgumentException("givenId is invalid: " + givenId);
            }
            // Built the same way as in SaveTransferable, with the same rule for the user-defined
            // string.
            var localizedString = new LocalizedString {
                LocalizationKey = localizationKey,
                FallbackString = fallbackString
            };
            if (userDefinedString != null) {
                localizedString.UserDefinedString = userDefinedString;
            }
            // Entries starts empty, and the loops below append to it in a fixed order that decides
            // the final layout of the group.
            var group = new TransferableGroup {
                Header = TransferableHeader.CreateNew(
                    resourceName,
                    localizedString
                ),
                TypeId = type,
                Entries = new List<TransferableGroupEntry>()
            };

            // Referenced groups come first. Each name is turned into the catalog id of that group,
            // so the stored entry holds an id, not the name.
            foreach (
                var transferableGroupResourceName in
                transferableGroupResourceNames
            ) {
                if (
                    !dataWriter.AssetCatalog.ContainsTransferableGroupName(
                        transferableGroupResourceName
                    )
                ) {
                    // Only logs here; the lookup just below still runs on the missing name.
                    Debug.LogErrorFormat(
                        "TransferableGroup not found: {0}",
                        transferableGroupResourceName
                    );
                }
                // Only the id field of the catalog result is kept.
                var groupOverride = TransferableGroupEntry.CreateTransferableGroup(
                    dataWriter.AssetCatalog.GetTransferableGroupByName(
                        transferableGroupResourceName
                    ).id
                );
                group.Entries.Add(groupOverride);
            }

            // Types are matched by exact string equality against the shallow list of catalog
            // entries, and the whole list is scanned once per requested type.
            foreach (var transferableType in transferableTypes) {
                // Each type must match exactly one catalog entry; finding none or several throws,
                // because the entry is stored by a single id.
                var entriesForType = dataWriter.AssetCatalog.TransferableEntriesShallow.Where(
                    e => e.transferableType == transferableType
                ).ToArray();
                // An empty match means the catalog has no transferable of that type, so the group
                // cannot point at one.
                if (entriesForType.Length == 0) {
                    throw new System.InvalidOperationException(
                        "Transferable of type " + transferableType + " not found"
                    );
                }
                // Two or more matches also throw, since the entry can hold just one id.
                if (entriesForType.Length >= 2) {
                    throw new System.InvalidOperationException(
                        "There are more than two ambiguous Transferable of type " + transferableType
                    );
                }
                // First() here always sees exactly one element, because the two checks above have
                // ruled out zero and several.
                var groupOverride = TransferableGroupEntry.CreateTransferable(
                    entriesForType.First().id
                );
                group.Entries.Add(groupOverride);
            }

            // Clears by type are stored as plain type strings with no catalog lookup, so an
            // unknown type is not detected here.
            foreach (var clearTransferableType in clearingTransferableTypes) {
                var groupOverride = TransferableGroupEntry.CreateClear(
                    clearTransferableType
                );
                group.Entries.Add(groupOverride);
            }

            // Clears by resource name likewise keep the raw name and do not resolve it against the
            // catalog.
            foreach (var clearTransferableResourceName in clearingTransferableResourceNames) {
                var groupOverride = TransferableGroupEntry.CreateClearByResourceName(
                    clearTransferableResourceName
                );
                group.Entries.Add(groupOverride);
            }

            // Recommended groups are resolved to catalog ids like referenced groups, but without
            // the ContainsTransferableGroupName check and its log message.
            foreach (var recommendedTransferableGroupResourceName in recommendedTransferableGroupResourceNames) {
                var groupOverride = TransferableGroupEntry.CreateRecommendedTransferableGroup(
                    dataWriter.AssetCatalog.GetTransferableGroupByName(recommendedTransferableGroupResourceName).id
                );
                group.Entries.Add(groupOverride);
            }

            // The edit type is set after all entries are in place and is copied as given, even
            // when it is null.
            group.EditTypeId = editType;
            // Insertion order is kept, so editable elements appear by kind (bone, color, image,
            // bool, float, blend shape, template) and, within a kind, in the collector's order.
            group.EditableElements = new OrderedDictionary<string, TransferableGroupEditableElement>();
            // Bone pointers become bone transform elements that carry only the parameter key from
            // the pointer value.
            foreach (
                var idPair in
                pointerCollector.BoneParameterEditablePointers
            ) {
                var transferableGroupEditableBoneTransformElement = new TransferableGroupEditableBoneTransformElement(
                    idPair.value.ParamKey
                );
                // Each element records which transferable holds the value, resolved from baseName
                // and the generation-key map.
                var transferableGroupEditableElement = TransferableGroupEditableElement.CreateBoneTransformElement(
                    idPair.editKey,
                    idPair.value.GetTransferableId(
                        dataWriter.AssetCatalog,
                        baseName,
                        transferableGenerationKeyToId
                    ),
                    transferableGroupEditableBoneTransformElement
                );
                // Appended under the element's own Key. The AddLast order is the iteration order
                // of the collector's list.
                group.EditableElements.AddLast(
                    transferableGroupEditableElement.Key,
                    transferableGroupEditableElement
                );
            }

            // Color pointers carry the id of a color entry, such as one made by
            // SpecificCollectionUtil.AddColor.
            foreach (var kv in pointerCollector.ColorParameterEditablePointers) {
                var transferableGroupEditableColorElement = new TransferableGroupEditableColorElement(
                    kv.value.ColorId
                );
                var transferableGroupEditableElement = TransferableGroupEditableElement.CreateColorElement(
                    kv.editKey,
                    kv.value.GetTransferableId(
                        dataWriter.AssetCatalog,
                        baseName,
                        transferableGenerationKeyToId
                    ),
                    transferableGroupEditableColorElement
                );
                group.EditableElements.AddLast(
                    transferableGroupEditableElement.Key,
                    transferableGroupEditableElement
                );
            }

            // Image pointers carry an image id, such as the one returned by PickImage or through a
            // PickTexture out parameter.
            foreach (var idPair in pointerCollector.ImageParameterEditablePointers) {
                var transferableGroupEditableImageElement = new TransferableGroupEditableImageElement(
                    idPair.value.ImageId
                );
                var transferableGroupEditableElement = TransferableGroupEditableElement.CreateImageElement(
                    idPair.editKey,
                    idPair.value.GetTransferableId(
                        dataWriter.AssetCatalog,
                        baseName,
                        transferableGenerationKeyToId
                    ),
                    transferableGroupEditableImageElement
                );
                group.EditableElements.AddLast(
                    transferableGroupEditableElement.Key,
                    transferableGroupEditableElement
                );
            }

            // Bool pointers carry the id of a bool value entry.
            foreach (var idPair in pointerCollector.BoolParameterEditablePointers) {
                var transferableGroupEditableBoolElement = new TransferableGroupEditableBoolElement(
                    idPair.value.ValueId
                );
                var transferableGroupEditableElement = TransferableGroupEditableElement.CreateBoolElement(
                    idPair.editKey,
                    idPair.value.GetTransferableId(
                        dataWriter.AssetCatalog,
                        baseName,
                        transferableGenerationKeyToId
                    ),
                    transferableGroupEditableBoolElement
                );
                group.EditableElements.AddLast(
                    transferableGroupEditableElement.Key,
                    transferableGroupEditableElement
                );
            }

            // Float pointers carry the id of a float value entry, built the same way as bool
            // elements.
            foreach (var idPair in pointerCollector.FloatParameterEditablePointers) {
                var transferableGroupEditableFloatElement = new TransferableGroupEditableFloatElement(
                    idPair.value.ValueId
                );
                var transferableGroupEditableElement = TransferableGroupEditableElement.CreateFloatElement(
                    idPair.editKey,
                    idPair.value.GetTransferableId(
                        dataWriter.AssetCatalog,
                        baseName,
                        transferableGenerationKeyToId
                    ),
                    transferableGroupEditableFloatElement
                );
                group.EditableElements.AddLast(
                    transferableGroupEditableElement.Key,
                    transferableGroupEditableElement
                );
            }

            // Besides the value id, blend shape elements copy the blend shape key's name and its
            // ShownInverted flag, so the group records the shape and how it is shown.
            foreach (var idPair in pointerCollector.BlendShapeParameterEditablePointers) {
                var transferableGroupEditableBlendShapeTransformElement = new TransferableGroupEditableBlendShapeTransformElement(
                    idPair.value.ValueId,
                    idPair.value.BlendShapeKey.Name,
                    idPair.value.BlendShapeKey.ShownInverted
                );
                var transferableGroupEditableElement = TransferableGroupEditableElement.CreateBlendShapeTransformElement(
                    idPair.editKey,
                    idPair.value.GetTransferableId(
                        dataWriter.AssetCatalog,
                        baseName,
                        transferableGenerationKeyToId
                    ),
                    transferableGroupEditableBlendShapeTransformElement
                );
                group.EditableElements.AddLast(
                    transferableGroupEditableElement.Key,
                    transferableGroupEditableElement
                );
            }

            // A template element gathers its own color, image, bool, float and blend shape
            // contents from a nested collector. These contents carry no transferable id; only the
            // template element as a whole gets one.
            foreach (var idPair in pointerCollector.TemplateEditablePointers) {
                // The template type is copied from the pointer value, and Contents is filled below
                // before the element is wrapped.
                var transferableGroupEditableTemplateElement = new TransferableGroupEditableTemplateElement();
                transferableGroupEditableTemplateElement.Type = idPair.value.Type;
                // Only the nested collector's color, image, bool, float and blend shape lists are
                // read; its bone and template lists are not visited.
                var templatePointerCollector = idPair.value.TemplatePointerCollector;
                foreach (
                    var templateIdPair in
                    templatePointerCollector.ColorParameterEditablePointers
                ) {
                    var transferableGroupEditableColorElement = new TransferableGroupEditableColorElement(
                        templateIdPair.value.ColorId
                    );
                    var transferableGroupEditableTemplateContentElement = TransferableGroupEditableTemplateContentElement.CreateColorElement(
                        templateIdPair.editKey,
                        transferableGroupEditableColorElement
                    );
                    // Contents are keyed by each content element's Key and keep the nested
                    // collector's order, kind by kind, just like the top-level elements.
                    transferableGroupEditableTemplateElement.Contents.AddLast(
                        transferableGroupEditableTemplateContentElement.Key,
                        transferableGroupEditableTemplateContentElement
                    );
                }
                foreach (
                    var templateIdPair in
                    templatePointerCollector.ImageParameterEditablePointers
                ) {
                    var transferableGroupEditableImageElement = new TransferableGroupEditableImageElement(
                        templateIdPair.value.ImageId
                    );
                    var transferableGroupEditableTemplateContentElement = TransferableGroupEditableTemplateContentElement.CreateImageElement(
                        templateIdPair.editKey,
                        transferableGroupEditableImageElement
                    );
                    transferableGroupEditableTemplateElement.Contents.AddLast(
                        transferableGroupEditableTemplateContentElement.Key,
                        transferableGroupEditableTemplateContentElement
                    );
                }
                foreach (
                    var templateIdPair in
                    templatePointerCollector.BoolParameterEditablePointers
                ) {
                    var transferableGroupEditableBoolElement = new TransferableGroupEditableBoolElement(
                        templateIdPair.value.ValueId
                    );
                    var transferableGroupEditableTemplateContentElement = TransferableGroupEditableTemplateContentElement.CreateBoolElement(
                        templateIdPair.editKey,
                        transferableGroupEditableBoolElement
                    );
                    transferableGroupEditableTemplateElement.Contents.AddLast(
                        transferableGroupEditableTemplateContentElement.Key,
                        transferableGroupEditableTemplateContentElement
                    );
                }
                foreach (
                    var templateIdPair in
                    templatePointerCollector.FloatParameterEditablePointers
                ) {
                    var transferableGroupEditableFloatElement = new TransferableGroupEditableFloatElement(
                        templateIdPair.value.ValueId
                    );
                    var transferableGroupEditableTemplateContentElement = TransferableGroupEditableTemplateContentElement.CreateFloatElement(
                        templateIdPair.editKey,
                        transferableGroupEditableFloatElement
                    );
                    transferableGroupEditableTemplateElement.Contents.AddLast(
                        transferableGroupEditableTemplateContentElement.Key,
                        transferableGroupEditableTemplateContentElement
                    );
                }
                foreach (
                    var templateIdPair in
                    templatePointerCollector.BlendShapeParameterEditablePointers
                ) {
                    var transferableGroupEditableBlendShapeTransformElement = new TransferableGroupEditableBlendShapeTransformElement(
                        templateIdPair.value.ValueId,
                        templateIdPair.value.BlendShapeKey.Name,
                        templateIdPair.value.BlendShapeKey.ShownInverted
                    );
                    var transferableGroupEditableTemplateContentElement = TransferableGroupEditableTemplateContentElement.CreateBlendShapeTransformElement(
                        templateIdPair.editKey,
                        transferableGroupEditableBlendShapeTransformElement
                    );
                    transferableGroupEditableTemplateElement.Contents.AddLast(
                        transferableGroupEditableTemplateContentElement.Key,
                        transferableGroupEditableTemplateContentElement
                    );
                }
                {
                    // The template element is wrapped and added only after all five content loops,
                    // so it reaches the group with its contents complete.
                    var transferableGroupEditableElement = TransferableGroupEditableElement.CreateTemplateElement(
                        idPair.editKey,
                        idPair.value.GetTransferableId(
                            dataWriter.AssetCatalog,
                            baseName,
                            transferableGenerationKeyToId
                        ),
                        transferableGroupEditableTemplateElement
                    );
                    group.EditableElements.AddLast(
                        transferableGroupEditableElement.Key,
                        transferableGroupEditableElement
                    );
                }
            }

            // The validated resource name and the possibly null givenId go to the writer, and its
            // returned string becomes this method's result.
            return dataWriter.AddTransferableGroup<TransferableGroup, Transferables::TransferableGroup>(
                group.Header.ResourceName,
                givenId,
                type,
                group
            );
        }
    }
}
