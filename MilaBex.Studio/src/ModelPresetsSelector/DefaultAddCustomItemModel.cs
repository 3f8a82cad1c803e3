/*
 * Adds a new custom item for one category by loading a starting group from the asset catalog into
 * the Context and calling a save delegate once the load succeeds. The starting group is chosen by
 * resource name patterns in priority order, with the first group of the category as the fallback.
 * AddCustomItem exposes the load's success and error callbacks as a Task through a
 * TaskCompletionSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using CyveZo.AssetStorage;
using CyveZo.Common.TransferableTypes;
using CyveZo.Editing;
using Path = CyveZo.Common.TransferableTypes.Path;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class DefaultAddCustomItemModel : AddCustomItemModelBase
	{
		// Ordered by higher priority
		private static readonly string[] s_resourceNamePatterns =
		{
			"Initial",
			"Default",
			"Preset",
		};

		private const string InitialResourceNamePattern = "Initial";
		private const string DefaultResourceNamePattern = "Default";
		private const string PresetResourceNamePattern  = "Preset";

		public DefaultAddCustomItemModel(string transferableGroupTypeId) : base(transferableGroupTypeId)
		{
		}

		private string GetInitialTransferableGroupIdToLoad(Context context)
		{
			EditableAssetCatalog.TransferableGroupEntry[] transferableGroupEntries = context.RestorationInfo.AssetStorage.AssetCatalog.TransferableGroupEntries.ToArray();

			foreach (string pattern in s_resourceNamePatterns)
			{
				EditableAssetCatalog.TransferableGroupEntry transferableGroupEntry =
					transferableGroupEntries.FirstOrDefault(e => e.transferableGroupType == TransferableGroupType && e.resourceName.Contains(pattern));
				if (transferableGroupEntry != null)
				{
					return transferableGroupEntry.id;
				}
			}

			Debug.LogWarning("Failed to load TransferableGroup with certain patterns. Fallback to first one");

			// Returns null, after logging an InvalidOperationException, when the catalog has no
			// group of this category at all.
			string id = transferableGroupEntries.FirstOrDefault(e => e.transferableGroupType == TransferableGroupType)?.id;
			if (id == null)
			{
				Debug.LogException(new InvalidOperationException($"Suitable transferable group not found for category {TransferableGroupType}"));
			}

			return id;
		}

		internal override Task AddCustomItem(GlobalBus globalBus, Context context, PresetCategoryModel presetCategoryModel, Action saveCustomItemDelegate)
		{
			string transferableGroupIdToLoad = GetInitialTransferableGroupIdToLoad(context);

			// With nothing to load, the task completes at once, and no save is attempted.
			if (transferableGroupIdToLoad == null)
			{
				return Task.CompletedTask;
			}

			TaskCompletionSource<object> taskCompletionSource = new TaskCompletionSource<object>();
			context.LoadAndReplaceTransferableGroup
			(
				transferableGroupIdToLoad,
				presetCategoryModel.conflictingTransferableTypes,
				presetCategoryModel.GetFallbacksForCustomModel(),
				false,
				false,
				new KeyValuePair<Path.IColorPath, Color>[0],
				() =>
				{
					// The task completes only after the save delegate has run, so awaiting callers
					// resume after the save. A load error instead faults the task through
					// SetException.
					saveCustomItemDelegate();
					taskCompletionSource.SetResult(null);
				},
				taskCompletionSource.SetException,
				false
			);

			return taskCompletionSource.Task;
		}
	}
}
