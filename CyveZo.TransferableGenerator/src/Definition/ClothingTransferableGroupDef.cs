/*
 * Builds a clothing transferable group. Input data is converted to layered clothing data, and each
 * clothing, overlay and alpha-mask entry is generated by its own element generator and saved as a
 * transferable; the group record tying them together is saved last. The Clothing, TemplateOverlay
 * and AlphaMask generators are created once in the constructor and reused by every Generate call.
 * Within one call, all entries share a PointerCollector and a map from generation keys to saved
 * resource names, and both are handed to the group save. The first clothing or overlay gets the
 * primary transferable type and the rest get the additional type.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.TransferableGenerator.EditableElement;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;

namespace CyveZo.TransferableGenerator.Definition
{
	public sealed class ClothingTransferableGroupDef : ITransferableGroupDef
	{
		private readonly string _transferableGroupEditType;
		private readonly string[] _clearingTransferableTypes;
		private readonly string[] _clearingTransferableGroupResourceNames;
		private readonly string[] _recommendedTransferableGroupResourceNames;
		private readonly string _primaryTransferableType;
		/// <summary>
		/// Type given to every clothing or overlay after the first one in a Generate call; alpha
		/// masks never use it.
		/// </summary>
		private readonly string _additionalTransferableType = "TransferableType.Common.AdditionalClothingTemplate";
		private readonly string _displayNameTranslationKey;
		private readonly string _displayNameFallbackString;
		/// <summary>
		/// The definitions stay public alongside the generators the constructor builds from them.
		/// </summary>
		public readonly Clothing.Definition clothingDefinition;
		public readonly TemplateOverlay.Definition templateOverlayDefinition;
		public readonly AlphaMask.Definition alphaMaskDefinition;
		private readonly Clothing _clothing;
		private readonly TemplateOverlay _templateOverlay;
		private readonly AlphaMask _alphaMask;
		public string TransferableGroupType { get; }


		/// <summary>
		/// Null lists become empty arrays, and non-null ones are copied with ToArray, so later
		/// changes to the caller's sequences do not reach this object.
		/// </summary>
		private ClothingTransferableGroupDef(Clothing.Definition clothingDefinition, TemplateOverlay.Definition templateOverlayDefinition, AlphaMask.Definition alphaMaskDefinition, string primaryTransferableType, string transferableGroupType, string transferableGroupEditType,
		                                     string displayNameTranslationKey, string displayNameFallbackString,
		                                     IEnumerable<string> clearingTransferableTypes = null, IEnumerable<string> clearingTransferableGroupResourceNames = null, IEnumerable<string> recommendedTransferableGroupResourceNames = null)
		{
			this.clothingDefinition = clothingDefinition;
			this.templateOverlayDefinition = templateOverlayDefinition;
			this.alphaMaskDefinition = alphaMaskDefinition;
			_clothing = Clothing.Create(clothingDefinition);
			_templateOverlay = TemplateOverlay.Create(templateOverlayDefinition);
			_alphaMask = AlphaMask.Create(alphaMaskDefinition);
			_primaryTransferableType = primaryTransferableType;
			TransferableGroupType = transferableGroupType;
			_transferableGroupEditType = transferableGroupEditType;
			_displayNameTranslationKey = displayNameTranslationKey;
			_displayNameFallbackString = displayNameFallbackString;
			_clearingTransferableTypes = clearingTransferableTypes?.ToArray() ?? new string[0];
			_clearingTransferableGroupResourceNames = clearingTransferableGroupResourceNames?.ToArray() ?? new string[0];
			_recommendedTransferableGroupResourceNames = recommendedTransferableGroupResourceNames?.ToArray() ?? new string[0];
		}


		/// <summary>
		/// Derives the display-name translation key and fallback string from the group type through
		/// PartTransferableGroupDef, then builds the definition.
		/// </summary>
		public static ClothingTransferableGroupDef Create(Clothing.Definition clothingDefinition, TemplateOverlay.Definition templateOverlayDefinition, AlphaMask.Definition alphaMaskDefinition, string primaryTransferableType, string transferableGroupType, string transferableGroupEditType,
		                                                  IEnumerable<string> clearingTransferableTypes = null, IEnumerable<string> clearingTransferableGroupResourceNames = null, IEnumerable<string> recommendedTransferableGroupResourceNames = null)
		{
			string displayNameTranslationKey;
			string displayNameFallbackString;
			PartTransferableGroupDef.GetTranslationKeyAndFallbackString(transferableGroupType, out displayNameTranslationKey, out displayNameFallbackString);
			return new ClothingTransferableGroupDef(clothingDefinition, templateOverlayDefinition, alphaMaskDefinition, primaryTransferableType, transferableGroupType, transferableGroupEditType,
			                                        displayNameTranslationKey, displayNameFallbackString,
			                                        clearingTransferableTypes, clearingTransferableGroupResourceNames, recommendedTransferableGroupResourceNames);
		}

		/// <summary>
		/// Same as the other overload, but takes the display-name key and fallback string as given
		/// instead of deriving them from the group type.
		/// </summary>
		public static ClothingTransferableGroupDef Create(Clothing.Definition clothingDefinition, TemplateOverlay.Definition templateOverlayDefinition, AlphaMask.Definition alphaMaskDefinition, string primaryTransferableType, string transferableGroupType, string transferableGroupEditType,
		                                                  string displayNameTranslationKey, string displayNameFallbackString,
		                                                  IEnumerable<string> clearingTransferableTypes = null, IEnumerable<string> clearingTransferableGroupResourceNames = null, IEnumerable<string> recommendedTransferableGroupResourceNames = null)
		{
			return new ClothingTransferableGroupDef(clothingDefinition, templateOverlayDefinition, alphaMaskDefinition, primaryTransferableType, transferableGroupType, transferableGroupEditType,
			                                        displayNameTranslationKey, displayNameFallbackString,
			                                        clearingTransferableTypes, clearingTransferableGroupResourceNames, recommendedTransferableGroupResourceNames);
		}

		public string Generate(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs)
		{
			// One group context, and with it one PointerCollector, serves every entry in this
			// call; each TransferableContext wraps it, and the same collector goes to the group
			// save at the end.
			var transferableGroupContext = new TransferableGroupContext(bundleContext, TransferableGroupType, new PointerCollector());
			// The converted data is disposed when the using block exits, which happens after the
			// group has been saved and its result taken for return.
			using (var converterResult = InputDataConverter.ConvertTo<LayeredClothingSourceData>(bundleContext, inputData, inputDataConvertArgs, this))
			{
				// Alpha masks alone do not count as content: 0 clothings, 0 overlays and 2 alpha
				// masks still throws here.
				if (converterResult.SourceData.Clothings.Count == 0 && converterResult.SourceData.Overlays.Count == 0)
					throw new System.InvalidOperationException("No content in clothing input data");
				// The clothing and overlay loops share this flag through GetTransferableType, so
				// across both loops only one entry gets the primary type.
				var primaryProcessed = false;
				var entryTransferableResourceNames = new List<string>();
				// Maps each entry's generation key to the resource name its save returned; a
				// repeated key would overwrite the earlier entry because the indexer is used.
				var generationKeyToIdMap = new Dictionary<string, string>();

				foreach (var clothingInfo in converterResult.SourceData.Clothings)
				{
					var sourceData = clothingInfo.SourceData;
					// Clothings are visited before overlays, so if any clothing exists the first
					// clothing gets the primary type; with no clothings, the first overlay gets
					// it.
					var transferableTypeActual = GetTransferableType(ref primaryProcessed);
					// Each entry draws the next key from the bundle's id generator, so the order
					// of the three loops decides which key each entry receives.
					var transferableGenerationKey = transferableGroupContext.bundleContext.reproductiveRandomIdGenerator.GetNext();
					var transferableContext = new TransferableContext(transferableGroupContext, transferableTypeActual, transferableGenerationKey);
					var collectionParameter = _clothing.Generate(transferableContext, sourceData);
					// Saves the generated parameters under the bundle base name, passing the
					// resource name the input gave for this entry and the display-name fields from
					// its source data.
					var transferableResourceName = TransferableUtil.SaveTransferable(
					                                                                 transferableGroupContext.bundleContext.dataWriter,
					                                                                 transferableGroupContext.bundleContext.baseName,
					                                                                 transferableTypeActual,
					                                                                 collectionParameter,
					                                                                 clothingInfo.GivenTransferableResourceName,
					                                                                 sourceData.displayName.LocalizationKey,
					                                                                 sourceData.displayName.FallbackString,
					                                                                 sourceData.displayName.UserDefinedString);
					entryTransferableResourceNames.Add(transferableTypeActual);
					generationKeyToIdMap[transferableGenerationKey] = transferableResourceName;
				}
				foreach (var overlayInfo in converterResult.SourceData.Overlays)
				{
					var sourceData = overlayInfo.SourceData;
					var transferableTypeActual = GetTransferableType(ref primaryProcessed);
					var transferableGenerationKey = transferableGroupContext.bundleContext.reproductiveRandomIdGenerator.GetNext();
					var transferableContext = new TransferableContext(transferableGroupContext, transferableTypeActual, transferableGenerationKey);
					var collectionParameter = _templateOverlay.Generate(transferableContext, sourceData);
					var transferableResourceName = TransferableUtil.SaveTransferable(
					                                                                 transferableGroupContext.bundleContext.dataWriter,
					                                                                 transferableGroupContext.bundleContext.baseName,
					                                                                 transferableTypeActual,
					                                                                 collectionParameter,
					                                                                 overlayInfo.GivenTransferableResourceName,
					                                                                 sourceData.displayName.LocalizationKey,
					                                                                 sourceData.displayName.FallbackString,
					                                                                 sourceData.displayName.UserDefinedString);
					entryTransferableResourceNames.Add(transferableTypeActual);
					generationKeyToIdMap[transferableGenerationKey] = transferableResourceName;
				}
				// Alpha masks use a fixed type of their own and never touch primaryProcessed, so
				// they never claim the primary type.
				foreach (var alphaMaskInfo in converterResult.SourceData.AlphaMasks)
				{
					var sourceData = alphaMaskInfo.SourceData;
					var transferableType2 = "TransferableType.Common.AdditionalClothingSkinAlphaMask";
					var transferableGenerationKey = transferableGroupContext.bundleContext.reproductiveRandomIdGenerator.GetNext();
					var transferableContext = new TransferableContext(transferableGroupContext, transferableType2, transferableGenerationKey);
					var collectionParameter = _alphaMask.Generate(transferableContext, sourceData);
					var transferableResourceName = TransferableUtil.SaveTransferable(
					                                                                 transferableGroupContext.bundleContext.dataWriter,
					                                                                 transferableGroupContext.bundleContext.baseName,
					                                                                 transferableType2,
					                                                                 collectionParameter,
					                                                                 alphaMaskInfo.GivenTransferableResourceName,
					                                                                 sourceData.displayName.LocalizationKey,
					                                                                 sourceData.displayName.FallbackString,
					                                                                 sourceData.displayName.UserDefinedString);
					entryTransferableResourceNames.Add(transferableType2);
					generationKeyToIdMap[transferableGenerationKey] = transferableResourceName;
				}

				// The group save receives the entry list, the clearing and recommended lists from
				// construction, the shared pointer collector and key map, the group name and id
				// given by the input, and the display-name strings; its string result is what
				// Generate returns.
				return TransferableUtil.SaveTransferableGroup(
				                                              bundleContext.dataWriter,
				                                              bundleContext.baseName,
				                                              TransferableGroupType,
				                                              _transferableGroupEditType,
				                                              entryTransferableResourceNames,
				                                              new string[0],
				                                              _clearingTransferableTypes,
				                                              _clearingTransferableGroupResourceNames,
				                                              transferableGroupContext.pointerCollector,
				                                              _recommendedTransferableGroupResourceNames,
				                                              generationKeyToIdMap,
				                                              inputData.GivenTransferableGroupResourceName,
				                                              inputData.GivenTransferableGroupId,
				                                              _displayNameTranslationKey,
				                                              _displayNameFallbackString,
				                                              null);
			}
		}

		/// <summary>
		/// Returns the primary type when the flag is false and the additional type otherwise, and
		/// sets the flag either way; for 1 clothing and 2 overlays this yields primary, additional,
		/// additional.
		/// </summary>
		private string GetTransferableType(ref bool primaryProcessed)
		{
			string result;
			if (!primaryProcessed)
				result = _primaryTransferableType;
			else
				result = _additionalTransferableType;
			primaryProcessed = true;
			return result;
		}
	}
}
