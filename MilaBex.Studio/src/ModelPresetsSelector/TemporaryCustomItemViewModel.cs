/*
 * Tracks which custom item of a single category the preset picker shows as temporary, either a
 * stashed item or the one currently worn, and whether that item is selected. File and stash
 * notifications from the registry and history updates from the engine all lead into the same two
 * refresh methods. These recompute the shown model through TemporaryCustomItemUtil and the
 * save-related flags from the engine context. Select wears a stashed item by replacing its
 * transferable group asynchronously. UpdateContextMenuItems builds save and overwrite entries
 * whose clicks go to SaveAsCustomItem, which chooses a save path by the shown model's runtime
 * type.
 */
using System;
using System.Collections.Generic;
using MilaBex.Studio.Engine;
using MilaBex.Studio.EditRootScreen.NewlySavedCustomItemDialog;
using MilaBex.UI;
using MilaBex.UI.Util;
using MilaBex.UI.View;
using CyveZo.Common.Container;
using CyveZo.Common.Types;
using CyveZo.Editing;
using MilaBex.Studio.Thumbnail;
using MilaBex.Studio.Saving;
using UnityEngine;

namespace MilaBex.Studio.ModelPresetsSelector
{
    /// <summary>
    /// Shows the temporary custom item of one category in the preset picker and refreshes on file,
    /// stash and edit history changes.
    /// </summary>
    public sealed class TemporaryCustomItemViewModel : ViewModelBase, IHistoryStatusUpdatedEventListener,
        CustomItemRegistry.IListener
    {
        private readonly CustomItemRegistry _customItemRegistry;
        private readonly Model _engine;
        /// <summary>
        /// May be null; the refresh methods, the context menu and saving all check for it and fall
        /// back to a cleared or empty state instead of querying the engine.
        /// </summary>
        private readonly CustomItemCategoryModel _customItemCategoryModel;
        /// <summary>
        /// Read only through null-conditional access in Select, where a null category falls back to
        /// no conflicting types and no fallbacks.
        /// </summary>
        private readonly PresetCategoryModel _categoryModel;

        /// <summary>
        /// Holds a StashedCustomItemModel, a WornCustomItemModel or null; Select and
        /// SaveAsCustomItem read this field directly and switch on its runtime type.
        /// </summary>
        private BaseCustomItemModel _customItemModelShownAsTemporary;

        public BaseCustomItemModel CustomItemModelShownAsTemporary
        {
            get => _customItemModelShownAsTemporary;
            private set
            {
                // The static object.Equals copes with null on either side, so clearing a value
                // that is already null raises no notifications.
                if (Equals(_customItemModelShownAsTemporary, value))
                {
                    return;
                }

                _customItemModelShownAsTemporary = value;
                OnPropertyChanged(nameof(CustomItemModelShownAsTemporary));
                // HasCustomItemModelShownAsTemporary has no backing field, so its change has to be
                // raised here together with the model's.
                OnPropertyChanged(nameof(HasCustomItemModelShownAsTemporary));
            }
        }

        public bool HasCustomItemModelShownAsTemporary => CustomItemModelShownAsTemporary != null;

        private bool _isSelected;

        /// <summary>
        /// Mirrors CustomItemModelIsSelected of the latest status and is reset to false whenever
        /// the shown model is cleared.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            private set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Used to create thumbnail providers for worn models and saves, and to show the
        /// newly-saved dialog.
        /// </summary>
        public GlobalBus GlobalBus { get; }

        private bool _wearingCustomItemSavableTransferableGroup;

        /// <summary>
        /// True while the engine context holds a group of the category's transferable group type.
        /// </summary>
        public bool WearingCustomItemSavableTransferableGroup
        {
            get => _wearingCustomItemSavableTransferableGroup;
            set
            {
                if (_wearingCustomItemSavableTransferableGroup == value)
                {
                    return;
                }

                _wearingCustomItemSavableTransferableGroup = value;
                OnPropertyChanged(nameof(WearingCustomItemSavableTransferableGroup));
            }
        }

        private bool _wornTransferableGroupHasCustomItemToOverwrite;

        /// <summary>
        /// True when the worn group's resource name and revision match a file item that the
        /// registry reports as overwritable.
        /// </summary>
        public bool WornTransferableGroupHasCustomItemToOverwrite
        {
            get => _wornTransferableGroupHasCustomItemToOverwrite;
            set
            {
                if (_wornTransferableGroupHasCustomItemToOverwrite == value)
                {
                    return;
                }

                _wornTransferableGroupHasCustomItemToOverwrite = value;
                OnPropertyChanged(nameof(WornTransferableGroupHasCustomItemToOverwrite));
            }
        }

        public TemporaryCustomItemViewModel(GlobalBus globalBus, CustomItemRegistry customItemRegistry, Model engine,
            CustomItemCategoryModel customItemCategoryModel,
            PresetCategoryModel presetCategoryModel) : base(globalBus.Resources)
        {
            _customItemRegistry = customItemRegistry;
            _engine = engine;
            _customItemCategoryModel = customItemCategoryModel;
            // Registers itself with the registry and the engine, which keep a reference to it from
            // here on.
            _customItemRegistry.Subscribe(this);
            _engine.AddHistoryStatusUpdatedEventListener(this);
            _categoryModel = presetCategoryModel;
            GlobalBus = globalBus;
            // Starts as an empty list, so bindings never see null before UpdateContextMenuItems
            // first runs.
            _contextMenuItemDataSources = new List<ContextMenuItemDataObject>();
        }

        /// <summary>
        /// Each of the three listeners refreshes the shown model first, then the overwrite flags.
        /// </summary>
        public void OnUpdateFiles(CustomItemRegistry sender, IReadOnlyCollection<CustomItemObservationFailureItem> customItemObservationFailureItems)
        {
            // The failure items passed by the registry are not inspected; any file change simply
            // triggers a full refresh.
            UpdateActiveCustomItemModel();
            UpdateWornTransferableGroupHasCustomItemToOverwrite();
        }

        public void OnUpdateStashed(CustomItemRegistry sender)
        {
            UpdateActiveCustomItemModel();
            UpdateWornTransferableGroupHasCustomItemToOverwrite();
        }

        public void OnHistoryStatusUpdated()
        {
            UpdateActiveCustomItemModel();
            UpdateWornTransferableGroupHasCustomItemToOverwrite();
        }

        /// <summary>
        /// Both flags go false when there is no category or no group of its type; otherwise wearing
        /// is true and overwritable depends on a matching file item.
        /// </summary>
        public void UpdateWornTransferableGroupHasCustomItemToOverwrite()
        {
            if (_customItemCategoryModel == null)
            {
                WearingCustomItemSavableTransferableGroup = false;
                WornTransferableGroupHasCustomItemToOverwrite = false;
                return;
            }

            // Null here means no group of this type is present in the context.
            var transferableGroupId = _engine.Context.GetTransferableGroupIdOfType(_customItemCategoryModel.TransferableGroupType);
            if (transferableGroupId == null)
            {
                WearingCustomItemSavableTransferableGroup = false;
                WornTransferableGroupHasCustomItemToOverwrite = false;
                return;
            }

            var transferableGroupInfo = _engine.Context.GetActiveTransferableGroupInfo(transferableGroupId);
            // Pairs the worn group's resource name with its revision, which is the key the
            // registry search takes.
            var customItemId = new CustomItemId(transferableGroupInfo.ResourceName, transferableGroupInfo.Revision);
            WearingCustomItemSavableTransferableGroup = true;
            // Any non-null match counts as something to overwrite.
            WornTransferableGroupHasCustomItemToOverwrite = _customItemRegistry.SearchFileCustomItemToOverwrite(customItemId) != null;
        }

        private void UpdateActiveCustomItemModel()
        {
            if (_customItemCategoryModel == null)
            {
                CustomItemModelShownAsTemporary = null;
                IsSelected = false;
                return;
            }

            // A null status means there is no temporary item for this group type, so both
            // properties are reset.
            var status = TemporaryCustomItemUtil.GetTemporaryCustomItemStatus(_customItemRegistry, _engine.Context,
                _customItemCategoryModel.TransferableGroupType);
            if (status == null)
            {
                CustomItemModelShownAsTemporary = null;
                IsSelected = false;
                return;
            }

            // A new WornCustomItemModel is created on every refresh, and the setter's Equals check
            // only dedups when the instances compare equal.
            switch (status.CustomItemShownAsTemporary)
            {
                case TemporaryCustomItemUtil.StashedCustomItem stashedCustomItem:
                    // The stashed model comes from the status, so reassigning the same instance
                    // raises no notifications.
                    CustomItemModelShownAsTemporary = stashedCustomItem.StashedCustomItemModel;
                    break;

                case TemporaryCustomItemUtil.WornCustomItem wornCustomItem:
                    // Each refresh builds a fresh thumbnail provider, and the new model's
                    // constructor subscribes it to the engine's history updates.
                    CustomItemModelShownAsTemporary = new WornCustomItemModel(_engine,
                        wornCustomItem.TransferableGroupInfo.Id, GlobalBus.CreateThumbnailProvider());
                    break;

                default:
                    // Statuses only ever carry stashed or worn items, so any other kind throws.
                    throw new ArgumentOutOfRangeException();
            }

            // Set after the model, so listeners get the model change notification before the
            // selection change.
            IsSelected = status.CustomItemModelIsSelected;
        }

        /// <summary>
        /// Wearing a stashed item replaces the group asynchronously from its deserialized contents;
        /// nothing is done if it is already selected.
        /// </summary>
        public void Select()
        {
            switch (_customItemModelShownAsTemporary)
            {
                case StashedCustomItemModel stashedCustomItemModel:
                    // Selecting a stashed item that is already selected does nothing.
                    if (!IsSelected)
                    {
                        // The stashed contents are loaded and deserialized synchronously before
                        // the asynchronous replace begins.
                        var deserialized =
                            CustomItemSerializationUtil.DeserializeCustomItem(
                                stashedCustomItemModel.LoadCustomItemContents());
                        // Completion changes no state here and errors are only logged, so the
                        // shown model and IsSelected change only through the listener callbacks.
                        _engine.Context.ReplaceTransferableGroupAsync(
                            deserialized.customItemMetaData.rootTransferableGroupId,
                            deserialized.transferableGroups,
                            deserialized.transferables, deserialized.baseCollection,
                            _categoryModel?.conflictingTransferableTypes ?? Array.Empty<string>(),
                            _categoryModel?.GetFallbacksForCustomModel() ??
                            Array.Empty<KeyValuePair<string, string>>(),
                            preserveBoneTransformParameter: false,
                            preserveColor: false,
                            onSuccess: () => { },
                            onError: Debug.LogException
                        );
                    }

                    break;

                // Nothing to do, since the worn item is already on the model.
                case WornCustomItemModel _:
                    // 既に装着済み
                    break;

                // This default also catches FileCustomItemModel, while null has its own case below
                // and only logs.
                case FileCustomItemModel _:
                default:
                    // TemporaryViewModelにstatusが反映されるのは変更のタイミングなので発生しないはず
                    throw new ArgumentOutOfRangeException(nameof(_customItemModelShownAsTemporary));

                // A call while nothing is shown only logs a warning.
                case null:
                    Debug.LogWarning(
                        "TemporaryCustomItemViewModel.Select is called _customItemModelShownAsTemporary is null");
                    break;
            }
        }

        private IReadOnlyCollection<ContextMenuItemDataObject> _contextMenuItemDataSources;

        public IReadOnlyCollection<ContextMenuItemDataObject> ContextMenuItemDataSources
        {
            get => _contextMenuItemDataSources;
            private set
            {
                // There is no equality check, so every assignment raises a notification even when
                // the entries are the same.
                _contextMenuItemDataSources = value;
                OnPropertyChanged(nameof(ContextMenuItemDataSources));
            }
        }


        public void UpdateContextMenuItems()
        {
            // Builds a new list on each call instead of changing the one already bound.
            var dataSources = new List<ContextMenuItemDataObject>();

            if (_customItemCategoryModel != null)
            {
                // Offered whenever a category exists, even while nothing is shown;
                // SaveAsCustomItem then returns without saving.
                dataSources.Add(new ContextMenuItemDataObject
                {
                    Text = Messages.V1.Studio.EditRootScreen.ModelPresets.TemporaryCustomItem.SaveAsNewItem,
                    OnClick = () => SaveAsCustomItem()
                });

                // なければ上書きは出さない
                if (TemporaryCustomItemUtil.GetTemporaryCustomItemOverwritable(_customItemRegistry, _engine.Context,
                        _customItemCategoryModel.TransferableGroupType))
                {
                    // Goes through the same method as the save entry, only with tryOverwrite set.
                    dataSources.Add(new ContextMenuItemDataObject
                    {
                        Text = Messages.V1.Studio.EditRootScreen.ModelPresets.TemporaryCustomItem.OverwriteItem,
                        OnClick = () => SaveAsCustomItem(tryOverwrite: true)
                    });
                }
            }

            // With no category, the menu becomes an empty list.
            ContextMenuItemDataSources = dataSources;
        }

        /// <summary>
        /// With no category the shown item is cleared; with nothing shown, nothing is saved.
        /// </summary>
        public void SaveAsCustomItem(bool tryOverwrite = false)
        {
            if (_customItemCategoryModel == null)
            {
                CustomItemModelShownAsTemporary = null;
                IsSelected = false;
                return;
            }

            // Nothing shown means there is nothing to save, so the method returns without touching
            // any state.
            if (_customItemModelShownAsTemporary == null)
            {
                return;
            }

            bool result;
            switch (_customItemModelShownAsTemporary)
            {
                case StashedCustomItemModel _:
                    // Stashed items are saved by their group type alone, without looking up a
                    // group id in the context.
                    result = CustomItemSaveUtil.SaveStashedCustomItem(_customItemRegistry,
                        _customItemCategoryModel.TransferableGroupType, tryOverwrite);
                    break;

                case WornCustomItemModel _:
                    // A worn item has to be resolved to its group id in the context before it can
                    // be saved.
                    var transferableGroupId =
                        _engine.Context.GetTransferableGroupIdOfType(_customItemCategoryModel.TransferableGroupType);
                    if (transferableGroupId == null)
                    {
                        Debug.LogWarning(
                            $"TransferableGroupType {_customItemCategoryModel.TransferableGroupType} is requested to save, but not found");
                        return;
                    }

                    // The item's file metadata is derived from the engine's current file metadata.
                    var vroidCustomItemFileMetaData = Saving.VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(_engine.VRoidFileMetaData);
                    result = CustomItemSaveUtil.SaveCustomItem(_customItemRegistry, _engine.Context,
                        vroidCustomItemFileMetaData, transferableGroupId, tryOverwrite, GlobalBus.CreateThumbnailProvider(), null);
                    break;

                default:
                    Debug.LogWarning($"Unknown CustomItemModel: {_customItemModelShownAsTemporary}");
                    return;
            }

            // A failed overwrite attempt means a new item was created, so the newly-saved dialog
            // tells the user.
            if (tryOverwrite && !result)
            {
                // Only this category is reported, marked as having been newly created instead of
                // overwritten.
                var temporaryStatuses = new Dictionary<CustomItemCategoryModel, CustomItemSaveResult>
                {
                    {_customItemCategoryModel, CustomItemSaveResult.TriedOverwriteButNewlyCreated}
                };
                // The dialog appears only in this case; for example, tryOverwrite true with result
                // false shows it, while tryOverwrite false shows nothing whatever the result.
                NewlySavedCustomItemDialogUtil.NotifyNewlySaved(Resources, GlobalBus, temporaryStatuses);
            }
        }
    }
}
