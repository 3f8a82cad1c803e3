/*
 * Adds a custom clothing item: a dialog lets the user pick a clothing template, the chosen
 * transferable group is cloned from asset storage under fresh ids, checked, and retyped to this
 * model's group and transferable types. The clone then replaces the group in the context, and the
 * save delegate runs last. The dialog and the replace call both report through callbacks. Each is
 * bridged to a Task with a TaskCompletionSource, so AddCustomItem can await them in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyveZo.Common.TransferableTypes;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class ClothingAddCustomItemModel : AddCustomItemModelBase
	{
		/// <summary>
		/// Type id written onto the cloned main transferable, in place of the template's own type.
		/// </summary>
		private readonly string _transferableTypeId;

		public ClothingAddCustomItemModel(string transferableGroupTypeId, string transferableTypeId)
			: base(transferableGroupTypeId)
		{
			_transferableTypeId = transferableTypeId;
		}

		/// <summary>
		/// Resolves with the selected template id, or with null when the dialog's second callback
		/// fires; TrySetResult there means a call arriving after a selection is ignored rather than
		/// throwing.
		/// </summary>
		private Task<string> PromptUserSelectingClothingTemplate(GlobalBus globalBus, Context context)
		{
			TaskCompletionSource<string> taskCompletionSource = new TaskCompletionSource<string>();
			globalBus.DialogProvider.Show(new AddClothingCustomItemDialogViewModel(globalBus.Resources, context, base.TransferableGroupType, taskCompletionSource.SetResult, delegate
			{
				taskCompletionSource.TrySetResult(null);
			}));
			return taskCompletionSource.Task;
		}

		internal override async Task AddCustomItem(GlobalBus globalBus, Context context, PresetCategoryModel presetCategoryModel, Action saveCustomItemDelegate)
		{
			string idFromAsset = await PromptUserSelectingClothingTemplate(globalBus, context);
			// Null means the dialog was dismissed without a choice, so nothing is cloned or saved.
			if (idFromAsset == null)
			{
				return;
			}
			(List<TransferableGroup> transferableGroups, List<Transferable> transferables, Dictionary<string, string> reidentifiedIds) = context.CloneAndReidentifyTransferableGroupFromAssetStorageRecursive(idFromAsset, true);
			// reidentifiedIds maps each asset id to its clone's new id, so looking up the selected
			// id finds the cloned main group among transferableGroups.
			string mainTransferableGroupId = reidentifiedIds[idFromAsset];
			TransferableGroup mainTransferableGroup = transferableGroups.First((TransferableGroup t) => t.Header.Id == mainTransferableGroupId);
			int transferableEntryCount = mainTransferableGroup.Entries.Count((TransferableGroupEntry entry) => entry.Type == TransferableGroupEntryType.Transferable);
			int otherContentEntryCount = mainTransferableGroup.Entries.Count((TransferableGroupEntry entry) => entry.Type != TransferableGroupEntryType.Texture && entry.Type != TransferableGroupEntryType.Configuration && entry.Type != TransferableGroupEntryType.Transferable);
			// The group needs at least one Transferable entry and nothing besides Texture,
			// Configuration or Transferable entries; for example, two transferables plus one
			// texture gives (2, 0) and passes, while a group with no Transferable entry gives (0,
			// n) and throws.
			if (transferableEntryCount < 1 || otherContentEntryCount != 0)
			{
				throw new InvalidOperationException("TransferableGroup " + idFromAsset + " is not suitable for ClothingAddCustomItemModel.AddItem" + $"(transferableEntryCount: {transferableEntryCount}, otherContentEntryCount: {otherContentEntryCount}) != (1, 0)");
			}
			mainTransferableGroup.TypeId = base.TransferableGroupType;
			// Only the first transferable whose type is not an additional template type is
			// retyped; First throws if every transferable is such a template.
			transferables.First((Transferable t) => !TransferableType.IsAdditionalTemplateType(t.TypeId)).TypeId = _transferableTypeId;
			TaskCompletionSource<object> replaceTransferableCompletionSource = new TaskCompletionSource<object>();
			// Failure is routed to SetException, so the await below rethrows and the save delegate
			// is skipped.
			context.ReplaceTransferableGroupAsync(mainTransferableGroupId, transferableGroups, transferables, null, presetCategoryModel.conflictingTransferableTypes, presetCategoryModel.GetFallbacksForCustomModel(), false, false, delegate
			{
				replaceTransferableCompletionSource.SetResult(null);
			}, replaceTransferableCompletionSource.SetException);
			await replaceTransferableCompletionSource.Task;
			saveCustomItemDelegate();
		}
	}
}
