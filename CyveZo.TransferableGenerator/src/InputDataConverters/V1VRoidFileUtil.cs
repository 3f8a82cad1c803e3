/*
 * Resolves the transferables map and one transferable group from three v1 input forms. The two
 * model-based forms find the group by type within the model, and the standalone group form
 * supplies both directly. It then calls UpdateAssets on every transferable against the asset
 * storage catalog. When restoreAssets is set, it also restores every transferable's assets from
 * the same storage.
 */
using System;
using System.Collections.Generic;
using CyveZo.AssetStorage;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
	public static class V1VRoidFileUtil
	{
		/// <summary>
		/// Any other input type throws ArgumentException. Asset updating and restoration cover
		/// every transferable in the map, including ones the returned group does not reference.
		/// </summary>
		public static (IReadOnlyDictionary<string, Transferable> transferables, TransferableGroup transferableGroup) GetModelAndTransferableGroup(
			BundleContext bundleContext,
			IInputData inputData,
			string transferableGroupType,
			bool restoreAssets = true)
		{
			IReadOnlyDictionary<string, Transferable> transferables;
			TransferableGroup transferableGroup;
			switch (inputData)
			{
				case V1VRoidFileInputData v1VRoidFileInputData:
				{
					// The group id is looked up by type, then used to index the model's group
					// dictionary.
					var transferableGroupId = v1VRoidFileInputData.Model.GetTransferableGroupIdOfType(transferableGroupType);
					transferableGroup = v1VRoidFileInputData.Model.TransferableGroups[transferableGroupId];
					transferables = v1VRoidFileInputData.Model.Transferables;
					break;
				}
				case V1VRoidFileWithAlphaMaskInputData v1VRoidFileWithAlphaMaskInputData:
				{
					var transferableGroupId = v1VRoidFileWithAlphaMaskInputData.Model.GetTransferableGroupIdOfType(transferableGroupType);
					transferableGroup = v1VRoidFileWithAlphaMaskInputData.Model.TransferableGroups[transferableGroupId];
					transferables = v1VRoidFileWithAlphaMaskInputData.Model.Transferables;
					break;
				}
				// This form returns its own group as given, and transferableGroupType is not
				// consulted.
				case V1TransferableGroupInputData v1TransferableGroupInputData:
				{
					transferableGroup = v1TransferableGroupInputData.TransferableGroup;
					transferables = v1TransferableGroupInputData.Transferables;
					break;
				}
				default:
					throw new ArgumentException("inputData is not V1VRoidFileInputData, V1TransferableGroupInputData or V1VRoidFileWithAlphaMaskInputData");
			}

			// Updating always runs, even when restoreAssets is false, and it runs before any
			// restoration.
			var assetUpdateInfo = new AssetUpdateInfo(bundleContext.context.assetStorage.AssetCatalog);
			foreach (var transferable in transferables.Values)
			{
				transferable.UpdateAssets(assetUpdateInfo);
			}

			// Callers that only read edit values, such as the overlay, skin and skin overlay
			// converters, pass false and skip this step.
			if (restoreAssets)
			{
				var restorationInfo = new RestorationInfo(bundleContext.context.assetStorage, new AsyncResourceRequestOption(null));
				foreach (var transferable in transferables.Values)
				{
					transferable.RestoreAssets(restorationInfo);
				}
			}

			return (transferables, transferableGroup);
		}
	}
}
