/*
 * Describes one transferable type and how to produce it. Create derives display-name strings and
 * builds a conversion closure. That closure draws a generation key from the bundle's id generator,
 * converts the input item to the generator's source data type, and asks the specific collection
 * generator for a collection. Generate saves that collection through the bundle's data writer and
 * records the returned id under the generation key in the caller's dictionary.
 */
using System.Text.RegularExpressions;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.TransferableGenerator.Definition;

namespace CyveZo.TransferableGenerator.Definition
{
    public sealed class TransferableDef
    {
        /// <summary>
        /// Captures the letters after "TransferableType.N00.". Only ASCII letters are allowed, and
        /// the whole string must match.
        /// </summary>
        private static readonly Regex s_transferableTypePattern = new Regex(@"^TransferableType\.N00\.([a-zA-Z]+)$");

        private readonly string _displayNameTranslationKey;
        private readonly string _displayNameFallbackString;

        private readonly ConversionDelegate _conversionDelegate;

        public string TransferableType { get; }
        /// <summary>
        /// Stored as object because the class is not generic; the source data type is fixed only
        /// inside Create's closure.
        /// </summary>
        public object SpecificCollectionGenerator { get; }

        private TransferableDef(
            string transferableType,
            object specificCollectionGenerator,
            string displayNameTranslationKey,
            string displayNameFallbackString,
            ConversionDelegate conversionDelegate)
        {
            TransferableType = transferableType;
            SpecificCollectionGenerator = specificCollectionGenerator;

            _displayNameTranslationKey = displayNameTranslationKey;
            _displayNameFallbackString = displayNameFallbackString;

            _conversionDelegate = conversionDelegate;
        }

        public static TransferableDef Create<SourceData>(string transferableType, ISpecificCollectionGenerator<SourceData> specificCollectionGenerator)
            where SourceData : class, ISourceData
        {
            var match = s_transferableTypePattern.Match(transferableType);
            
            // Example: "TransferableType.N00.Hair" gives group "Hair", translation key
            // "Model.N00.Transferable.Hair" and fallback "Hair".
            var downCamelCase = match.Groups[1].Value;
            var displayNameTranslationKey = $"Model.N00.Transferable.{downCamelCase}";
            var displayNameFallbackString = downCamelCase;

            return Create(
                transferableType,
                displayNameTranslationKey,
                displayNameFallbackString,
                specificCollectionGenerator);
        }

        public static TransferableDef Create<SourceData>(string transferableType, string displayNameTranslationKey, string displayNameFallbackString, ISpecificCollectionGenerator<SourceData> specificCollectionGenerator)
            where SourceData : class, ISourceData
        {
            (SpecificCollection, string) Conversion(
                TransferableGroupContext transferableGroupContext,
                IInputData inputData,
                IInputDataConvertArgs inputDataConvertArgs,
                ITransferableGroupDef transferableGroupDef,
                out string transferableGenerationKey)
            {
                // GetNext is called once per Generate, before conversion, so the call happens even
                // when conversion later throws.
                transferableGenerationKey = transferableGroupContext.bundleContext.reproductiveRandomIdGenerator.GetNext();
                var transferableContext = new TransferableContext(transferableGroupContext, transferableType, transferableGenerationKey);

                // The conversion result is disposed when Conversion returns, after the collection
                // has been generated from its source data and the resource name has been read.
                using var convertResult = InputDataConverter.ConvertTo<SourceData>(
                    transferableGroupContext.bundleContext,
                    inputData,
                    inputDataConvertArgs,
                    transferableGroupDef);

                // Returns the collection together with the resource name from the conversion,
                // which Generate passes on to SaveTransferable.
                return (specificCollectionGenerator.Generate(transferableContext, convertResult.SourceData), convertResult.GivenTransferableResourceName);
            }

            return new TransferableDef(
                transferableType,
                specificCollectionGenerator,
                displayNameTranslationKey,
                displayNameFallbackString,
                Conversion);
        }

        public void Generate(TransferableGroupContext transferableGroupContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs, ITransferableGroupDef transferableGroupDef, System.Collections.Generic.Dictionary<string, string> transferableGenerationKeyToId)
        {
            // The out key ties this transferable to the id that SaveTransferable returns.
            var (specificCollection, givenTransferableResourceName) = _conversionDelegate(transferableGroupContext, inputData, inputDataConvertArgs, transferableGroupDef, out var transferableGenerationKey);

            var transferableId = TransferableUtil.SaveTransferable(
                transferableGroupContext.bundleContext.dataWriter,
                transferableGroupContext.bundleContext.baseName,
                TransferableType,
                specificCollection,
                givenTransferableResourceName,
                _displayNameTranslationKey,
                _displayNameFallbackString,
                null);

            // The indexer assignment means a repeated generation key overwrites the earlier id
            // instead of throwing.
            transferableGenerationKeyToId[transferableGenerationKey] = transferableId;
        }

        /// <summary>
        /// Lets the generic conversion sit in a non-generic field, while the out parameter returns
        /// the generation key alongside the tuple.
        /// </summary>
        private delegate (SpecificCollection, string) ConversionDelegate(
            TransferableGroupContext transferableGroupContext,
            IInputData inputData,
            IInputDataConvertArgs inputDataConvertArgs,
            ITransferableGroupDef transferableGroupDef,
            out string transferableGenerationKey);
    }
}
