/*
 * Defines a transferable group made of a fixed list of TransferableDef children and writes it out
 * through TransferableUtil.SaveTransferableGroup. Construction rejects two children sharing a
 * specific collection generator type, except BaseBody, and turns the optional clearing and
 * recommended lists into arrays. Generate runs each child's Generate in order against a shared
 * context, pointer collector and key-to-id dictionary. It then adds base hair entries taken from
 * the input's option JSON and saves the group. The two lookup methods let callers reach a child's
 * generator by type or by transferable type. SetTransferableGroupDef and
 * TableSetTransferableGroupDef also call GetTranslationKeyAndFallbackString to get their
 * display-name strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CyveZo.TransferableGenerator.EditableElement;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.Definition
{
    public sealed class PartTransferableGroupDef : ITransferableGroupDef
    {
        /// <summary>
        /// Captures the Level segment (the word Level followed by digits) and a letters-only name;
        /// "TransferableGroupType.N00.Level1.BaseHair" gives "Level1" and "BaseHair".
        /// </summary>
        private static readonly Regex s_transferableGroupTypePattern = new Regex(@"^TransferableGroupType\.N00\.(Level\d+)\.([a-zA-Z]+)$");

        /// <summary>
        /// Children in the order given; this order drives both generation and the transferable type
        /// list saved with the group.
        /// </summary>
        private readonly TransferableDef[] _transferableDefs;
        public string TransferableGroupType => _transferableGroupType;
        private readonly string _transferableGroupType;
        private readonly string _transferableGroupEditType;
        /// <summary>
        /// These three list fields are never null, because a null argument becomes an empty array.
        /// </summary>
        private readonly string[] _clearingTransferableTypes;
        private readonly string[] _clearingTransferableGroupResourceNames;
        private readonly string[] _recommendedTransferableGroupResourceNames;

        private readonly string _displayNameTranslationKey;
        private readonly string _displayNameFallbackString;

        private PartTransferableGroupDef(
            IEnumerable<TransferableDef> transferableDefs,
            string transferableGroupType,
            string transferableGroupEditType,
            string displayNameTranslationKey,
            string displayNameFallbackString,
            IEnumerable<string> clearingTransferableTypes = null,
            IEnumerable<string> clearingTransferableGroupResourceNames = null,
            IEnumerable<string> recommendedTransferableGroupResourceNames = null)
        {
            // Groups children by the runtime type of their generator. Two children whose
            // generators share one type other than BaseBody throw, while any number of BaseBody
            // generators are allowed, so a lookup by one of those exact types finds at most one
            // child.
            foreach (var (specificCollectionGeneratorType, count) in transferableDefs
                .GroupBy(def => def.SpecificCollectionGenerator.GetType())
                .Select(grouping => (grouping.Key, grouping.Count())).ToArray())
            {
                if (specificCollectionGeneratorType != typeof(BaseBody) && 2 <= count)
                {
                    throw new ArgumentException(string.Format("SpecificCollectionGenerator type collision detected: {0} - {1}", specificCollectionGeneratorType, count));
                }
            }
            // ToArray makes a new array, so later enumeration does not depend on the caller's
            // sequence.
            _transferableDefs = transferableDefs.ToArray();
            _transferableGroupType = transferableGroupType;
            _transferableGroupEditType = transferableGroupEditType;
            _displayNameTranslationKey = displayNameTranslationKey;
            _displayNameFallbackString = displayNameFallbackString;
            _clearingTransferableTypes = (clearingTransferableTypes is null) ? new string[0] : clearingTransferableTypes.ToArray();
            _clearingTransferableGroupResourceNames = (clearingTransferableGroupResourceNames is null) ? new string[0] : clearingTransferableGroupResourceNames.ToArray();
            _recommendedTransferableGroupResourceNames = (recommendedTransferableGroupResourceNames is null) ? new string[0] : recommendedTransferableGroupResourceNames.ToArray();
        }

        /// <summary>
        /// Builds the key as "Model.N00.TransferableGroup.&lt;level&gt;.&lt;name&gt;" and the
        /// fallback as the bare name; "TransferableGroupType.N00.Level1.BaseHair" yields
        /// "Model.N00.TransferableGroup.Level1.BaseHair" and "BaseHair". The match result is not
        /// checked, so a type that does not fit the pattern raises no error here.
        /// </summary>
        public static void GetTranslationKeyAndFallbackString(string transferableGroupType, out string displayNameTranslationKey, out string displayNameFallbackString)
        {
            var m = s_transferableGroupTypePattern.Match(transferableGroupType);
            var level = m.Groups[1].Value;
            var name = m.Groups[2].Value;
            displayNameTranslationKey = "Model.N00.TransferableGroup." + level + "." + name;
            displayNameFallbackString = name;
        }

        /// <summary>
        /// Derives the display-name key and fallback from the group type; the other overload takes
        /// them explicitly.
        /// </summary>
        public static PartTransferableGroupDef Create(
            IEnumerable<TransferableDef> transferableDefs,
            string transferableGroupType,
            string transferableGroupEditType,
            IEnumerable<string> clearingTransferableTypes = null,
            IEnumerable<string> clearingTransferableGroupResourceNames = null,
            IEnumerable<string> recommendedTransferableGroupResourceNames = null)
        {
            GetTranslationKeyAndFallbackString(transferableGroupType, out var displayNameTranslationKey, out var displayNameFallbackString);
            return new PartTransferableGroupDef(transferableDefs, transferableGroupType, transferableGroupEditType, displayNameTranslationKey, displayNameFallbackString, clearingTransferableTypes, clearingTransferableGroupResourceNames, recommendedTransferableGroupResourceNames);
        }

        public static PartTransferableGroupDef Create(
            IEnumerable<TransferableDef> transferableDefs,
            string transferableGroupType,
            string transferableGroupEditType,
            string displayNameTranslationKey,
            string displayNameFallbackString,
            IEnumerable<string> clearingTransferableTypes = null,
            IEnumerable<string> clearingTransferableGroupResourceNames = null,
            IEnumerable<string> recommendedTransferableGroupResourceNames = null)
        {
            return new PartTransferableGroupDef(transferableDefs, transferableGroupType, transferableGroupEditType, displayNameTranslationKey, displayNameFallbackString, clearingTransferableTypes, clearingTransferableGroupResourceNames, recommendedTransferableGroupResourceNames);
        }

        /// <summary>
        /// Returns the result of SaveTransferableGroup. Each child receives the same context,
        /// input, this definition and template dictionary, so entries written by earlier children
        /// are present when later ones run.
        /// </summary>
        public string Generate(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs)
        {
            // A fresh PointerCollector is made for each call, so nothing carries over between
            // Generate calls on the same definition.
            var transferableGroupContext = new TransferableGroupContext(bundleContext, _transferableGroupType, new PointerCollector());
            // The children fill this dictionary, and it is saved as the generation-key-to-id map.
            var templateData = new Dictionary<string, string>();

            foreach (var transferableDef in _transferableDefs)
            {
                transferableDef.Generate(
                    transferableGroupContext,
                    inputData,
                    inputDataConvertArgs,
                    this,
                    templateData
                );
            }

            List<string> additionalClearingTransferableTypes = new List<string>();
            List<string> additionalRecommendedTransferableGroupResourceNames = new List<string>();

            // Only multi-file input with an option object can add base hair clearing or
            // recommendation; for any other input the extra lists stay empty.
            if (inputData is MultipleBetaVRoidFileInputData multipleBetaVRoidFileInputData)
            {
                var optionJsonObject = multipleBetaVRoidFileInputData.OptionJsonObject;
                if (optionJsonObject.HasValue)
                {
                    var optionsJsonObject = optionJsonObject.GetValueOrDefault();
                    // True only when the key exists, holds a boolean and that boolean is true; a
                    // missing or non-boolean value counts as false.
                    bool doesGenerateBaseHairOption = optionsJsonObject.DictionaryContainsKey("baseHairExclusive") && optionsJsonObject["baseHairExclusive"].CanGetBoolValue && optionsJsonObject["baseHairExclusive"].BoolValue;
                    // Null unless the key exists and holds a string.
                    string recommendedBaseHairSerialNo = (optionsJsonObject.DictionaryContainsKey("recommendedBaseHairSerialNo") && optionsJsonObject["recommendedBaseHairSerialNo"].CanGetStringValue) ? optionsJsonObject["recommendedBaseHairSerialNo"].StringValue : null;

                    // The two options conflict, so setting both aborts generation before anything
                    // is saved.
                    if (doesGenerateBaseHairOption && recommendedBaseHairSerialNo != null)
                    {
                        throw new InvalidOperationException("Cannot specify baseHairExclusive and recommendedBaseHairSerialNo simultaneously");
                    }
                    if (doesGenerateBaseHairOption)
                    {
                        // ベースヘア(セットに付属)を使う場合は基本膨張ヘアも使わないようにする
                        additionalClearingTransferableTypes.Add("TransferableType.N00.BaseHair");
                    }
                    // The serial number becomes a directory segment of the recommended group's
                    // resource path; serial "001" gives a path ending in
                    // "/Base/001/TransferableGroupType.N00.Level1.BaseHair.transferablegroup".
                    if (recommendedBaseHairSerialNo != null)
                    {
                        // ベースヘア(セットに付属)を使う場合は基本膨張ヘアも使わないようにする、推奨だけつける版
                        additionalRecommendedTransferableGroupResourceNames.Add($"caldatra/VRoid/Hair/N00/Base/{recommendedBaseHairSerialNo}/TransferableGroupType.N00.Level1.BaseHair.transferablegroup");
                    }
                }
            }

            // The extra clearing types and recommendations go after the fixed ones from
            // construction. A part group lists its children's transferable types and no nested
            // group resource names.
            return TransferableUtil.SaveTransferableGroup(
                dataWriter: bundleContext.dataWriter,
                baseName: bundleContext.baseName,
                type: _transferableGroupType,
                editType: _transferableGroupEditType,
                transferableTypes: _transferableDefs.Select(transferableDef => transferableDef.TransferableType),
                transferableGroupResourceNames: new string[0],
                clearingTransferableTypes: _clearingTransferableTypes.Concat(additionalClearingTransferableTypes),
                clearingTransferableResourceNames: _clearingTransferableGroupResourceNames,
                pointerCollector: transferableGroupContext.pointerCollector,
                recommendedTransferableGroupResourceNames: _recommendedTransferableGroupResourceNames.Concat(additionalRecommendedTransferableGroupResourceNames),
                transferableGenerationKeyToId: templateData,
                givenResourceName: inputData.GivenTransferableGroupResourceName,
                givenId: inputData.GivenTransferableGroupId,
                localizationKey: _displayNameTranslationKey,
                fallbackString: _displayNameFallbackString, userDefinedString: null
            );
        }


        /// <summary>
        /// Requires exactly one child whose generator is a T; no match, or two or more matches,
        /// throws ArgumentException. Because the test is "is T", a base type or interface can match
        /// several children even when their exact types differ.
        /// </summary>
        public T GetChildSpecificCollectionGenerator<T>()
        {
            var specificCollectionGeneratorOfTypeList = new List<T>();
            foreach (var transferableDef in _transferableDefs)
            {
                if (transferableDef.SpecificCollectionGenerator is T specificCollectionGeneratorOfType)
                {
                    specificCollectionGeneratorOfTypeList.Add(specificCollectionGeneratorOfType);
                }
            }

            if (specificCollectionGeneratorOfTypeList.Count == 0)
            {
                throw new ArgumentException(string.Format("SpecificCollectionGenerator with type {0} not found", typeof(T)));
            }
            if (2 <= specificCollectionGeneratorOfTypeList.Count)
            {
                throw new ArgumentException(string.Format("More than two SpecificCollectionGenerator with type {0} found", typeof(T)));
            }

            return specificCollectionGeneratorOfTypeList.First();
        }

        /// <summary>
        /// Finds the first child with this transferable type and returns its generator as T. If
        /// that child's generator is not a T it throws InvalidCastException instead of looking
        /// further; no matching type throws ArgumentException.
        /// </summary>
        public T GetChildSpecificCollectionGenerator<T>(string transferableType)
        {
            foreach (var transferableDef in _transferableDefs)
            {
                if (transferableDef.TransferableType == transferableType)
                {
                    if (transferableDef.SpecificCollectionGenerator is T specificCollectionGenerator)
                    {
                        return specificCollectionGenerator;
                    }
                    else
                    {
                        throw new InvalidCastException(string.Format("SpecificCollectionGenerator {0} cannot be converted into {1}", transferableDef.SpecificCollectionGenerator, typeof(T)));
                    }
                }
            }
            throw new ArgumentException("transferableType " + transferableType + " not found");
        }
    }
}
