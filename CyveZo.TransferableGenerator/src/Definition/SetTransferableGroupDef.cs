/*
 * Base for transferable groups that reference other groups instead of holding transferable
 * children. Generate converts the input into the subclass's SourceData type and asks the subclass
 * for a TransferableGroupInfo built from it. It then saves a group with edit type None, no
 * transferable types, an empty pointer collector and an empty key-to-id map. The display-name
 * strings come either from the group type pattern or from the caller.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.TransferableGenerator.EditableElement;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.Definition
{
    public abstract class SetTransferableGroupDef<SourceData> : ITransferableGroupDef where SourceData : class, ISourceData
    {
        /// <summary>
        /// Called once per Generate, while the converted source data is still inside the using
        /// block.
        /// </summary>
        protected abstract TransferableGroupInfo GetTransferableGroupInfo(BundleContext bundleContext, SourceData sourceData);

        public string TransferableGroupType { get; }
        private readonly string _displayNameTranslationKey;
        private readonly string _displayNameFallbackString;

        /// <summary>
        /// Derives the display-name key and fallback with PartTransferableGroupDef's pattern.
        /// </summary>
        public SetTransferableGroupDef(string transferableGroupType)
        {
            TransferableGroupType = transferableGroupType;
            PartTransferableGroupDef.GetTranslationKeyAndFallbackString(transferableGroupType, out _displayNameTranslationKey, out _displayNameFallbackString);
        }

        public SetTransferableGroupDef(string transferableGroupType, string displayNameTranslationKey, string displayNameFallbackString)
        {
            TransferableGroupType = transferableGroupType;
            _displayNameTranslationKey = displayNameTranslationKey;
            _displayNameFallbackString = displayNameFallbackString;
        }

        /// <summary>
        /// Fixed lists handed to SaveTransferableGroup; each argument goes through ToArray, so none
        /// may be null.
        /// </summary>
        public sealed class TransferableGroupInfo
        {
            public readonly string[] transferableGroupResourceNames;
            public readonly string[] clearingTransferableTypes;
            public readonly string[] clearingTransferableResourceNames;
            public readonly string[] recommendedTransferableGroupResourceNames;

            public TransferableGroupInfo(IEnumerable<string> transferableGroupResourceNames, IEnumerable<string> clearingTransferableTypes, IEnumerable<string> clearingTransferableResourceNames, IEnumerable<string> recommendedTransferableGroupResourceNames)
            {
                this.transferableGroupResourceNames = transferableGroupResourceNames.ToArray();
                this.clearingTransferableTypes = clearingTransferableTypes.ToArray();
                this.clearingTransferableResourceNames = clearingTransferableResourceNames.ToArray();
                this.recommendedTransferableGroupResourceNames = recommendedTransferableGroupResourceNames.ToArray();
            }
        }

        public string Generate(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs)
        {
            // convertResult is disposed when the block exits, after SaveTransferableGroup returns;
            // this definition is passed to the converter along with the input.
            using (var convertResult = InputDataConverter.ConvertTo<SourceData>(bundleContext, inputData, inputDataConvertArgs, this))
            {
                var transferableGroupInfo = GetTransferableGroupInfo(bundleContext, convertResult.SourceData);
                // Only the resource-name, clearing and recommendation lists come from the
                // subclass; every other argument is fixed for each set group.
                return TransferableUtil.SaveTransferableGroup(
                    dataWriter: bundleContext.dataWriter,
                    baseName: bundleContext.baseName,
                    type: TransferableGroupType,
                    editType: "TransferableGroupEditType.None",
                    transferableTypes: new string[0],
                    transferableGroupResourceNames: transferableGroupInfo.transferableGroupResourceNames,
                    clearingTransferableTypes: transferableGroupInfo.clearingTransferableTypes,
                    clearingTransferableResourceNames: transferableGroupInfo.clearingTransferableResourceNames,
                    pointerCollector: new PointerCollector(),
                    recommendedTransferableGroupResourceNames: transferableGroupInfo.recommendedTransferableGroupResourceNames,
                    transferableGenerationKeyToId: new Dictionary<string, string>(),
                    givenResourceName: inputData.GivenTransferableGroupResourceName,
                    givenId: inputData.GivenTransferableGroupId,
                    localizationKey: _displayNameTranslationKey,
                    fallbackString: _displayNameFallbackString, userDefinedString: null
                );
            }
        }
    }
}
