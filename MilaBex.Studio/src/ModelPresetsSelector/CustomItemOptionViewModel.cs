/*
 * Represents one saved custom item file as a selectable option and carries out its file actions.
 * Selecting it loads and validates the file, stashes the items of the same group type, and
 * replaces that group in the editing model. Context-menu actions export, rename, clone, delete and
 * save through CustomItemRegistry and CustomItemSaveUtil. The user can move the selection only
 * from false to true, while UpdateIsSelected recomputes it from the current transferable-group
 * index. Before exporting, and before renaming a selected item, the user is asked to confirm about
 * stashed or temporary items, and the current state is then overwrite-saved.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using CyveZo.Editing;
using CyveZo.Common.Types;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.EditRootScreen.ConfirmCustomItemSavingDialog;
using MilaBex.Studio.Saving;
using MilaBex.Studio.Thumbnail;
using MilaBex.Studio.Util;
using MilaBex.UI.Messages;
using MilaBex.UI;
using MilaBex.UI.TextureSource;
using MilaBex.Studio.EditRootScreen.NewlySavedCustomItemDialog;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class CustomItemOptionViewModel : ViewModelBase, IOptionViewModel
	{
		/// <summary>
		/// Maximum name length passed to the rename dialog.
		/// </summary>
		private const int CustomItemCharacterLimit = 30;
		private readonly IPresetsSelectorViewModel _presetsSelectorViewModel;
		private readonly FileCustomItemModel _model;
		private readonly CustomItemRegistry _customItemRegistry;
		private readonly CustomItemCategoryModel _customItemCategoryModel;
		private readonly PresetCategoryModel _presetCategoryModel;
		private readonly IThumbnailProvider _thumbnailProvider;
		private readonly GlobalBus _globalBus;
		private readonly Context _context;
		private bool _isSelected;
		private RectTransform _rectTransform;

		public ITextureSource ThumbnailSource { get; }
		public string TransferableGroupTypeId => _model.TransferableGroupTypeId;
		public string DisplayName => _model.DisplayName;

		public CustomItemOptionViewModel(
			IPresetsSelectorViewModel presetsSelectorViewModel,
			PresetCategoryModel presetCategoryModel,
			FileCustomItemModel model,
			CustomItemRegistry customItemRegistry,
			CustomItemCategoryModel customItemCategoryModel,
			IThumbnailProvider thumbnailProvider,
			GlobalBus globalBus,
			Context context) : base(presetsSelectorViewModel.Resources)
		{
			_presetsSelectorViewModel = presetsSelectorViewModel;
			_model = model;
			_customItemRegistry = customItemRegistry;
			_customItemCategoryModel = customItemCategoryModel;
			_presetCategoryModel = presetCategoryModel;
			_thumbnailProvider = thumbnailProvider;
			_globalBus = globalBus;
			_context = context;
			ThumbnailSource = new FileCustomItemThumbnailTextureSource(model.FilePath);
			OnPropertyChanged(nameof(DisplayName));
		}


		public bool IsSelected
		{
			get => _isSelected;

			set
			{
				// Only a change from false to true is accepted, and not while the editing model is
				// being modified or presets are loading; assigning false is ignored. The notice is
				// raised in every case so that a rejected toggle snaps the bound control back to
				// the stored value.
				if (!_isSelected &&
				    value &&
				    !_presetsSelectorViewModel.Context.IsModifyingEditingModel &&
				    !_presetsSelectorViewModel.IsLoading)
				{
					_isSelected = value;

					OnSelected();
				}

				OnPropertyChanged(nameof(IsSelected));
			}
		}

		public object Model => _model;

		public RectTransform RectTransform
		{
			get
			{
				return _rectTransform;
			}
			set
			{
				_rectTransform = value;
				OnPropertyChanged(nameof(RectTransform));
			}
		}

		/// <summary>
		/// プリセットのTransferableGroupInfo更新時に呼び出す
		/// </summary>
		public void UpdateIsSelected(
			IReadOnlyDictionary<string, TransferableGroupInfo> activeTransferableGroups,
			IReadOnlyDictionary<CustomItemId, TransferableGroupInfo> customItemIndex)
		{
			// Selected only when this item's id is in the index and no temporary custom item of
			// that group's type is currently worn.
			_isSelected = customItemIndex.TryGetValue(_model.CustomItemId, out var transferableGroupInfo)
			              && !TemporaryCustomItemUtil.IsWearingTemporaryCustomItem(_customItemRegistry, _presetsSelectorViewModel.Context, transferableGroupInfo.Type);
			OnPropertyChanged(nameof(IsSelected));
		}


		private async Task OnSelected()
		{
			var data = await _model.LoadCustomItemContents();
			CustomItemTransferableObject customItemTransferableObject = CustomItemSerializationUtil.DeserializeCustomItem(data);

			// An incompatible file is rejected before anything changes: the selection is reverted
			// and an error dialog is shown.
			if (!_customItemRegistry.CheckIsVaildCustomItemTransferableObject(customItemTransferableObject))
			{
				_isSelected = false;
				OnPropertyChanged(nameof(IsSelected));

				_globalBus.DialogProvider.Show(new ErrorDialogViewModel(_globalBus.Resources,
					Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry.ErrorDialog.IncompatibleTitle,
					Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry.ErrorDialog.IncompatibleDescription));

				return;
			}

			var metaData = VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(_presetsSelectorViewModel.Engine.VRoidFileMetaData);
			// Stashes the items of this group type first. It then replaces the group rooted at the
			// file's root id with the file's groups, transferables and base collection, using the
			// preset category's conflicting types and fallbacks. Exceptions from the replacement
			// are logged.
			CustomItemSaveUtil.StashCustomItemsByType(_customItemRegistry, _presetsSelectorViewModel.Context, metaData, _model.TransferableGroupTypeId, _thumbnailProvider);
			_presetsSelectorViewModel.Context.ReplaceTransferableGroupAsync(
				customItemTransferableObject.customItemMetaData.rootTransferableGroupId,
				customItemTransferableObject.transferableGroups,
				customItemTransferableObject.transferables,
				customItemTransferableObject.baseCollection,
				_presetCategoryModel.conflictingTransferableTypes,
				_presetCategoryModel.GetFallbacksForCustomModel(),
				false,
				false,
				() => { },
				Debug.LogException);
		}

		public async void SaveAndExportCustomItem()
		{
			// Stops when the user declines the confirmation about stashed or temporary worn items.
			if (!await CheckStashedAndSpecifiedWornTemporaryAsNewItems(ConfirmCustomItemSavingDialogUtil.MessageType.Export))
			{
				return;
			}
			// The current state is overwrite-saved before the file dialog opens, so it is saved
			// even if the export is abandoned afterwards.
			OverwriteCustomItem();
			var exportFilePath = await FileDialogUtil.SaveFilePanel(
				Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry.ExportCustomItem.Dialogtitle, null, _model.DisplayName, new[] { new FileDialogUtil.ExtensionFilter("vroidcustomitem") });
			// Nothing is exported when the dialog returns null.
			if (exportFilePath == null)
			{
				return;
			}

			_customItemRegistry.ExportCustomItem(_model, _globalBus, exportFilePath, _context, CustomItemErrorDialogUtil.ExportError);
		}

		public async void RenameCustomItem()
		{
			if (IsSelected)
			{
				if (!await CheckStashedAndSpecifiedWornTemporaryAsNewItems(ConfirmCustomItemSavingDialogUtil.MessageType.Rename))
				{
					return;
				}
				var newName = await GetRenameValue();
				// A cancelled dialog yields an empty string, so both cancelling and keeping the
				// same name end here with nothing changed.
				if (newName == DisplayName || string.IsNullOrEmpty(newName))
				{
					return;
				}

				// The file is loaded into the editing model before the rename, and the renamed
				// item is then overwrite-saved from that state.
				await OnSelected();
				_customItemRegistry.RenameSelectedCustomItem(_model, _globalBus, newName, _context);
				SaveCustomItem(true);
			}
			else
			{
				var newName = await GetRenameValue();
				if (newName == DisplayName || string.IsNullOrEmpty(newName))
				{
					return;
				}
				// An unselected item is renamed through the registry alone, without loading it or
				// saving the editing model.
				_customItemRegistry.RenameNotSelectedCustomItem(_model, _globalBus, newName, _context, CustomItemErrorDialogUtil.RenameError);
			}

			OnPropertyChanged(nameof(DisplayName));
		}

		private async Task<string> GetRenameValue()
		{
			// Both dialog callbacks complete the same task source, which turns the callback-based
			// dialog into an awaitable result. The switch maps a rename to the new name, a cancel
			// to an empty string, and any other result type to an exception.
			var tcs = new TaskCompletionSource<RenameDialogViewModel.Result>();
			var renameDialog =
				new RenameDialogViewModel(_globalBus.Resources,
					Messages.Current.Studio.ModelPresetsSelector.BasePresetsSelectorViewModel.ContextMenu.ReName,
					DisplayName,
					r =>
					{
						tcs.SetResult(r);
					},
					r =>
					{
						tcs.SetResult(r);
					}, CustomItemCharacterLimit);
			_globalBus.DialogProvider.Show(renameDialog);
			renameDialog.InitEditingName();

			var result = await tcs.Task;
			return result switch
			{
				RenameDialogViewModel.ResultRenamed renamed => renamed.NewName,
				RenameDialogViewModel.ResultCancelled _ => "",
				_ => throw new System.InvalidOperationException()
			};
		}

		public void CopyCustomItem()
		{
			_customItemRegistry.CloneCustomItem(_model.FilePath, _globalBus, CustomItemErrorDialogUtil.CloneError);
		}

		public void DeleteCustomItem()
		{
			_customItemRegistry.DeleteCustomItem(_model.FilePath, _globalBus, CustomItemErrorDialogUtil.DeleteError);
		}

		public void OverwriteCustomItem()
		{
			SaveCustomItem(true);
		}

		public void SaveAsNewCustomItem()
		{
			SaveCustomItem(false);
		}

		/// <summary>
		/// When tryOverwrite is true, the save tries to overwrite this group's file; when false, it
		/// saves a new item. The group id is looked up in the editing model by this item's group
		/// type, and nothing is saved if no group of that type exists.
		/// </summary>
		private void SaveCustomItem(bool tryOverwrite)
		{
			//TemporaryCustomItemをsaveする場合、transferableGroupIdは仮のものを使う
			var transferableGroupId =
				_presetsSelectorViewModel.Context.GetTransferableGroupIdOfType(_model.TransferableGroupTypeId);
			if (transferableGroupId == null)
			{
				Debug.LogWarning("TransferableGroupType " + _model.TransferableGroupTypeId + " is requested to save, but not found");
				return;
			}

			var metaData = VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(_presetsSelectorViewModel.Engine.VRoidFileMetaData);
			var overwriteSuccess = CustomItemSaveUtil.SaveCustomItem(
				_customItemRegistry,
				_presetsSelectorViewModel.Context,
				metaData,
				transferableGroupId,
				tryOverwrite,
				_thumbnailProvider,
				null);

			// A failed overwrite is reported to the user as a newly created item, through a dialog
			// keyed by this item's category model; without a category model no notice is shown.
			if (tryOverwrite && !overwriteSuccess)
			{
				// 特殊すぎるのでViewModelに処理を出すのは諦め
				if (_customItemCategoryModel == null)
				{
					return;
				}

				var result = new Dictionary<CustomItemCategoryModel, CustomItemSaveResult>
				{
					{_customItemCategoryModel, CustomItemSaveResult.TriedOverwriteButNewlyCreated},
				};
				NewlySavedCustomItemDialogUtil.NotifyNewlySaved(base.Resources, _presetsSelectorViewModel.GlobalBus, result);
			}
		}

		public void OpenContextMenu(Vector2 screenPosition)
		{
			_presetsSelectorViewModel.OpenCustomItemContextMenu(this, screenPosition);
		}

		/// <summary>
		/// Resolves to false when the save-confirmation flow should stop the calling action; it
		/// uses a fresh thumbnail provider from the global bus.
		/// </summary>
		private async Task<bool> CheckStashedAndSpecifiedWornTemporaryAsNewItems(ConfirmCustomItemSavingDialogUtil.MessageType messageType)
		{
			return await ConfirmCustomItemSavingDialogUtil.CheckStashedAndSpecifiedWornTemporaryAsNewItems(_globalBus, _presetsSelectorViewModel.MultiCustomItemSavingModel, _model.TransferableGroupTypeId,
				VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(_presetsSelectorViewModel.Engine.VRoidFileMetaData), _globalBus.CreateThumbnailProvider(), messageType);
		}
	}
}
