/*
 * Backs a category-based preset picker. It tracks the selected category and keeps each option's
 * selection flag in step with the editing context. It also scrolls the preset or custom-item list
 * to the selected entry and builds the right-click menu for custom items. Derived classes supply
 * the category tree and the editor entry, and ConstructCategoryViewModel turns each CategoryModel
 * into the matching view model. An EditingContextEventListener registered in the constructor
 * forwards context events here, where they become a debounced selection refresh, a parameter
 * refresh or an IsLoading notification. Changing SelectedCategory swaps category resources, reruns
 * ShowSelectedItem and rebuilds the color selection for the new category's group type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.Studio.ColorSelection.Model;
using MilaBex.Studio.ColorSelection.ViewModel;
using MilaBex.Studio.EditRootScreen.ConfirmCustomItemSavingDialog;
using MilaBex.Studio.Saving;
using MilaBex.Studio.Util;
using MilaBex.Studio.View.ModelPresets;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.TextureSource;
using MilaBex.UI.Util;
using MilaBex.UI.View;
using CyveZo;
using CyveZo.Common;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CategoryColorSelection = MilaBex.Studio.ColorSelection.ViewModel.CategoryColorSelection;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public abstract class BasePresetsSelectorViewModel : ViewModelBase, IPresetsSelectorViewModel
    {
        /// <summary>
        /// Color-selection entries looked up by transferable group type; each SelectedCategory
        /// change queries this with the new category's group type.
        /// </summary>
        private readonly CategoryColorSelectionCollection _categoryColorSelectionCollection;
        protected readonly Engine.ViewModel _engineViewModel;
        /// <summary>
        /// Backing field of SelectedCategory; assign through the property so resource swapping,
        /// notifications and the color selection stay in step.
        /// </summary>
        protected CategoryViewModel _selectedCategory;

        private IReadOnlyCollection<ContextMenuItemDataObject> _contextMenuItemDataSources;
        private CategoryColorSelection _categoryColorSelection;
        private ScrollRect _presetItemScrollRect;
        private ScrollRect _customItemScrollRect;
        private PresetItemCollectionTransform _presetItemCollectionTransform;

        /// <summary>
        /// Built once in the constructor and holds only a weak reference to this object, so pending
        /// delayed calls do not keep the view model alive.
        /// </summary>
        private readonly Action _updateSelectedPresetsDebounced;
        /// <summary>
        /// Set by MoveToCustomTopFromImport. It makes the next ShowSelectedItem run keep the
        /// custom-item list visible even when no custom item is selected, and that run clears it at
        /// its end.
        /// </summary>
        public bool isImportted;

        /// <summary>
        /// Root of the category tree; the SelectedCategory setter, UpdateSelectedPresets and
        /// UpdateParameters all go through it.
        /// </summary>
        public abstract CategoryViewModel Categories { get; }

        public abstract void EnterEditor(string transferableGroupType);

        /// <summary>
        /// For a parametric category this returns its preset half, for a plain preset category the
        /// category itself, and otherwise null. ShowSelectedItem, MoveToCustomTop and
        /// UpdateShowPresetToggle return early on null.
        /// </summary>
        public PresetCategoryViewModel SelectedPresetCategory =>
            SelectedCategory is ParametricPresetCategoryViewModel parametricPresetCategoryViewModel
                ? parametricPresetCategoryViewModel.PresetCategoryViewModel
                : SelectedCategory as PresetCategoryViewModel;

        /// <summary>
        /// Same unwrapping as SelectedPresetCategory, but yields the parameter half of a parametric
        /// category, or null when the selection has no parameter part.
        /// </summary>
        public ParameterCategoryViewModel SelectedParameterCategory =>
            SelectedCategory is ParametricPresetCategoryViewModel parametricPresetCategoryViewModel
                ? parametricPresetCategoryViewModel.ParameterCategoryViewModel
                : SelectedCategory as ParameterCategoryViewModel;

        public virtual CategoryViewModel SelectedCategory
        {
            get { return _selectedCategory; }
            set
            {
                // Only a different instance triggers the swap. Assigning the current category
                // again skips it but still raises the three change notifications at the end.
                if (!ReferenceEquals(_selectedCategory, value))
                {
                    // Kept so its resources can be released after the new category is in place.
                    var oldSelectedCategory = _selectedCategory;
                    _selectedCategory = value;
                    // Called after the field is updated, so any read of SelectedCategory inside it
                    // already returns the new value.
                    Categories.UpdateIsSelectedCategory();
                    // The old category's resources are discarded before the new one's are
                    // prepared; either side may be null.
                    oldSelectedCategory?.DiscardResources();
                    _selectedCategory?.PrepareResources();

                    // Handler and scroll failures are logged and swallowed, so the color selection
                    // below is still rebuilt.
                    try
                    {
                        SelectedCategoryUpdate?.Invoke();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }

                    try
                    {
                        ShowSelectedItem();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }

                    // When the new category is null, the previous CategoryColorSelection is left
                    // as it was.
                    if (_selectedCategory != null)
                    {
                        var colorSelection = _categoryColorSelectionCollection.Get(_selectedCategory.TransferableGroupType);
                        if (colorSelection != null)
                        {
                            // A fresh CategoryColorSelection is built on every change; group types
                            // without an entry in the collection set it to null.
                            CategoryColorSelection = new CategoryColorSelection(Resources, Engine, colorSelection, GlobalBus.ColorPalette);
                        }
                        else
                        {
                            CategoryColorSelection = null;
                        }
                    }
                }

                // Raised for all three properties because SelectedPresetCategory and
                // SelectedParameterCategory are computed from SelectedCategory.
                OnPropertyChanged(nameof(SelectedCategory));
                OnPropertyChanged(nameof(SelectedPresetCategory));
                OnPropertyChanged(nameof(SelectedParameterCategory));
            }
        }

        public event Action SelectedCategoryUpdate;

        public Context Context => _engineViewModel.Context;

        public Engine.Model Engine { get; }

        /// <summary>
        /// Computed on each read, so bindings only see a change when UpdateIsLoading raises it.
        /// PresetOptionViewModel refuses to select while this is true.
        /// </summary>
        public bool IsLoading => Context.IsModifyingEditingModel ||
                                 Context.IsModifyingCheckingModel ||
                                 Context.NeedsUpdate ||
                                 _engineViewModel.EditModelTransform.IsUpdatingModel;

        public GlobalBus GlobalBus { get; }

        public IReadOnlyCollection<ContextMenuItemDataObject> ContextMenuItemDataSources
        {
            get { return _contextMenuItemDataSources; }
            private set
            {
                _contextMenuItemDataSources = value;
                OnPropertyChanged(nameof(ContextMenuItemDataSources));
            }
        }

        public CategoryColorSelection CategoryColorSelection
        {
            get { return _categoryColorSelection; }
            private set
            {
                _categoryColorSelection = value;
                OnPropertyChanged(nameof(CategoryColorSelection));
            }
        }

        /// <summary> プリセットアイテムリストのスクロールレクトを上下移動するために必要 </summary>
        public UnityEngine.UI.ScrollRect PresetItemScrollRect
        {
            get => _presetItemScrollRect;
            set
            {
                _presetItemScrollRect = value;
                OnPropertyChanged(nameof(PresetItemScrollRect));
            }
        }

        /// カスタムアイテムリストのスクロールレクトを上下移動するために必要
        public UnityEngine.UI.ScrollRect CustomItemScrollRect
        {
            get => _customItemScrollRect;
            set
            {
                _customItemScrollRect = value;
                OnPropertyChanged(nameof(CustomItemScrollRect));
            }
        }

        /// <summary>
        /// カスタムアイテムリスト空白部分を右クリック、新規カスタムアイテム追加、をした時にコンテキストメニューを開く時などに使う対象のTransformが格納される
        /// </summary>
        public PresetItemCollectionTransform PresetItemCollectionTransform
        {
            get => _presetItemCollectionTransform;
            set
            {
                _presetItemCollectionTransform = value;
                OnPropertyChanged(nameof(PresetItemCollectionTransform));
            }
        }

        public MultiCustomItemSavingModel MultiCustomItemSavingModel { get; }

        /// <summary>
        /// Called by the listener when the picking or editing model modification status changes.
        /// </summary>
        public void UpdateIsLoading()
        {
            OnPropertyChanged(nameof(IsLoading));
        }

        public BasePresetsSelectorViewModel(GlobalBus globalBus,
            Engine.Model engineModel,
            Engine.ViewModel engineViewModel,
            MultiCustomItemSavingModel multiCustomItemSavingModel) : base(engineViewModel.Resources)
        {
            _engineViewModel = engineViewModel;
            // The listener keeps a direct reference to this view model and forwards context events
            // to it.
            _engineViewModel.Context.AddEventListener(new EditingContextEventListener(this));
            GlobalBus = globalBus;
            Engine = engineModel;
            _categoryColorSelectionCollection = CategoryColorSelectionCollection.Create();
            _contextMenuItemDataSources = new List<ContextMenuItemDataObject>();
            _updateSelectedPresetsDebounced = CreateUpdateSelectedPresetsDebounced(new WeakReference<BasePresetsSelectorViewModel>(this));
            MultiCustomItemSavingModel = multiCustomItemSavingModel;
        }

        /// <summary>
        /// Dispatches on the runtime type. A plain CategoryModel is matched by exact type first,
        /// because every subclass would also pass a type test for the base. Each listed subclass
        /// maps to its own view model, always created with a null second argument. Any other type
        /// reaches the throw, and so does a null model.
        /// </summary>
        protected CategoryViewModel ConstructCategoryViewModel(IPresetsSelectorViewModel presetsSelector,
            Engine.Model engine,
            CategoryModel categoryModel,
            CustomItemRegistry customItemRegistry,
            PresetOptionViewModel.PresetSelectAction presetSelectAction)
        {
            if (categoryModel != null && categoryModel.GetType() == typeof(CategoryModel))
            {
                return new CategoryViewModel(presetsSelector, null, engine, categoryModel, customItemRegistry, presetSelectAction);
            }

            if (categoryModel is PresetCategoryModel presetCategoryModel)
            {
                return new PresetCategoryViewModel(presetsSelector, null, engine, presetCategoryModel, customItemRegistry, presetSelectAction);
            }

            if (categoryModel is ParameterCategoryModel parameterCategoryModel)
            {
                return new ParameterCategoryViewModel(presetsSelector, null, engine, parameterCategoryModel, customItemRegistry, presetSelectAction);
            }

            if (categoryModel is ParametricPresetCategoryModel parametricPresetCategoryModel)
            {
                return new ParametricPresetCategoryViewModel(presetsSelector, null, engine, parametricPresetCategoryModel, customItemRegistry, presetSelectAction);
            }

            if (categoryModel is ExpressionCategoryModel expressionCategoryModel)
            {
                return new ExpressionCategoryViewModel(presetsSelector, null, engine, expressionCategoryModel, customItemRegistry, presetSelectAction);
            }

            throw new InvalidOperationException($"CategoryModel of unknown type: {categoryModel}");
        }

        /// <summary>
        /// Reads the active transferable groups and the custom-item index from the context in one
        /// call, then pushes both down the category tree so each option recomputes its IsSelected
        /// flag.
        /// </summary>
        protected void UpdateSelectedPresets()
        {
            var (activeTransferableGroups, customItemIndex) = _engineViewModel.Context.GetActiveTransferableGroupsWithCustomItemIndex();
            Categories.UpdateIsSelected(activeTransferableGroups, customItemIndex);
        }

        protected void UpdateSelectedPresetsDebounced()
        {
            _updateSelectedPresetsDebounced();
        }

        /// <summary>
        /// Static, so the lambda captures only the weak reference and not this. When the delayed
        /// call runs, it does nothing if the view model has been collected. Otherwise it calls
        /// UpdateSelectedPresets, with the 0.2 second delay handled by DebounceUtil.
        /// </summary>
        private static Action CreateUpdateSelectedPresetsDebounced(WeakReference<BasePresetsSelectorViewModel> weakSelf)
        {
            return DebounceUtil.CreateDebounced(() =>
                {
                    if (!weakSelf.TryGetTarget(out var self))
                    {
                        return;
                    }

                    self.UpdateSelectedPresets();
                },
                delaySecond: 0.2f
            );
        }

        /// <summary>
        /// 現在のトランスファラブルグループのパラメータ値が変更されている場合に呼ぶとプリセットのサムネ、プリセット説明テキストを更新します
        /// </summary>
        public void UpdateParameters()
        {
            // Delegated to the whole tree; the listener calls this when the group list or a
            // group's parameters change.
            Categories.UpdateParameters();
        }


        /// <summary>
        /// プリセットリストの選択中のプリセットにスクロールします
        /// カスタムアイテムを削除する同制御にもこれを使うため、現状は、カスタムアイテムがない場合はプリセットが、それがある場合はカスタムアイテムが選択される
        /// </summary>
        public void ShowSelectedItem()
        {
            // Captured before posting, so the posted work acts on the category selected at call
            // time even if the selection changes meanwhile. With no preset category the method
            // returns before posting, and isImportted is not cleared.
            var selectedPresetCategory = SelectedPresetCategory;
            if (selectedPresetCategory == null)
            {
                return;
            }

            MainThread.Post(() =>
            {
                // Selection flags are refreshed first so the IsSelected lookups below read the
                // context's current state.
                UpdateSelectedPresets();

                // 選択中プリセットを取得
                var selectedPreset = selectedPresetCategory.PresetOptions.FirstOrDefault(presetOption =>
                    presetOption is PresetOptionViewModel presetOptionViewModel &&
                    presetOptionViewModel.IsSelected) as PresetOptionViewModel;
                // 選択中カスタムアイテムを取得
                var selectedCustomItem = selectedPresetCategory.CustomItemOptions.FirstOrDefault(presetOption =>
                    presetOption is CustomItemOptionViewModel customItemOptionViewModel &&
                    customItemOptionViewModel.IsSelected) as CustomItemOptionViewModel;

                //何も選択されてない    import時に新規カスタムアイテムフラグがセットされていたら
                if (selectedCustomItem == null && !selectedPresetCategory.TemporaryCustomItem.IsSelected && !this.isImportted)
                {
                    // The preset list is shown only when neither a custom item nor the temporary
                    // custom item is selected and no import is pending. For example, after
                    // MoveToCustomTopFromImport isImportted is true, so this branch is skipped and
                    // the custom list stays visible even with nothing selected in it.
                    selectedPresetCategory.IsShowPreset = true;
                    selectedPresetCategory.IsShowCustomItem = false;
                    // Scrolling needs the scroll rect from the view and a laid-out row for the
                    // selected preset; if either is missing, only the visibility flags change.
                    if (_presetItemScrollRect != null && selectedPreset != null &&
                        selectedPreset.RectTransform != null)
                    {
                        RefreshUILayoutAndScroll(_presetItemScrollRect, selectedPreset.RectTransform);
                    }
                }
                else
                {
                    // Reached when a custom item or the temporary custom item is selected, or
                    // after an import. It scrolls only for a selected saved custom item whose row
                    // has a transform.
                    selectedPresetCategory.IsShowPreset = false;
                    selectedPresetCategory.IsShowCustomItem = true;
                    if (_customItemScrollRect != null && selectedCustomItem != null &&
                        selectedCustomItem.RectTransform != null)
                    {
                        RefreshUILayoutAndScroll(_customItemScrollRect, selectedCustomItem.RectTransform);
                    }
                }

                // Cleared on every posted run, so the import flag affects exactly one pass.
                this.isImportted = false;
            });
        }

        /// <summary>
        /// カスタムアイテムの一番上までスクロールします
        /// </summary>
        public void MoveToCustomTop()
        {
            var presetCategoryViewModel = SelectedPresetCategory;
            if (presetCategoryViewModel == null)
            {
                return;
            }

            // Switches to the custom-item list before scrolling; verticalNormalizedPosition 1 is
            // the top of a Unity ScrollRect.
            presetCategoryViewModel.IsShowPreset = false;
            presetCategoryViewModel.IsShowCustomItem = true;

            if (_customItemScrollRect != null)
            {
                _customItemScrollRect.verticalNormalizedPosition = 1;
            }
        }
        
        /// <summary>
        /// カスタムアイテムの一番上までスクロールします
        /// 先にカスタムアイテムをインポートしている時に呼んで下さい。
        /// </summary>
        public void MoveToCustomTopFromImport()
        {
            // The flag is set before the move so the next ShowSelectedItem does not switch back to
            // the preset list.
            this.isImportted = true;
            MoveToCustomTop();
        }

        /// <summary>
        /// 即スクロールしようとしても、バグっぽい挙動になるのでCanvas.ForceUpdateCanvas通した後にスクロールする
        /// </summary>
        private static void RefreshUILayoutAndScroll(ScrollRect scrollRect, RectTransform targetTransform)
        {
            // Forces a layout pass so the target RectTransform's position is current before the
            // scroll position is computed from it.
            Canvas.ForceUpdateCanvases();
            ScrollUtil.SetVerticalScrollPosition(scrollRect, targetTransform);
        }

        /// <summary> プリセットリストのカスタムアイテム右クリックで呼ばれるメソッド。コンテキストメニューを開く</summary>
        public void OpenCustomItemContextMenu(CustomItemOptionViewModel customItemOptionViewModel, Vector2 screenPosition)
        {
            // Copied to a local so every menu action closes the same transform that opened the
            // menu, even if the property is replaced later. When it is missing, the method only
            // logs a warning and opens nothing.
            var presetItemCollectionTransform = PresetItemCollectionTransform;
            if (presetItemCollectionTransform == null)
            {
                Debug.LogWarning("BasePresetsSelectorViewModel.PresetItemCollectionTransform is null");
                return;
            }

            var contextMenuItemDataSources = new List<ContextMenuItemDataObject>();
            // Overwrite, save-as-new and save-and-export are interactable only for the currently
            // selected custom item, while duplicate, rename and delete are always available. Each
            // action runs on the item and then closes the menu.
            contextMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Interactable = customItemOptionViewModel.IsSelected,
                Text = Messages.Current.V1.Studio.EditRootScreen.PresetsSelector.OverwriteItem,
                OnClick = () =>
                {
                    customItemOptionViewModel.OverwriteCustomItem();
                    presetItemCollectionTransform.CloseContextMenu();
                }
            });
            contextMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Interactable = customItemOptionViewModel.IsSelected,
                Text = Messages.Current.V1.Studio.EditRootScreen.PresetsSelector.SaveAsNewItem,
                OnClick = () =>
                {
                    customItemOptionViewModel.SaveAsNewCustomItem();
                    presetItemCollectionTransform.CloseContextMenu();
                }
            });

            contextMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.Current.Common.Duplicate,
                OnClick = () =>
                {
                    customItemOptionViewModel.CopyCustomItem();
                    presetItemCollectionTransform.CloseContextMenu();
                }
            });
            contextMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.Current.Studio.ModelPresetsSelector.BasePresetsSelectorViewModel.ContextMenu.ReName,
                OnClick = () =>
                {
                    customItemOptionViewModel.RenameCustomItem();
                    presetItemCollectionTransform.CloseContextMenu();
                }
            });

            contextMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Interactable = customItemOptionViewModel.IsSelected,
                Text = Messages.Current.Studio.ModelPresetsSelector.BasePresetsSelectorViewModel.ContextMenu.SaveAndExport,
                OnClick = () =>
                {
                    customItemOptionViewModel.SaveAndExportCustomItem();
                    presetItemCollectionTransform.CloseContextMenu();
                }
            });
            // Delete is the only entry flagged red.
            contextMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.Current.Common.Delete,
                IsRed = true,
                OnClick = () =>
                {
                    customItemOptionViewModel.DeleteCustomItem();
                    presetItemCollectionTransform.CloseContextMenu();
                }
            });

            // The six entries are assigned, raising their change notification, before the menu is
            // opened at the given screen position.
            ContextMenuItemDataSources = contextMenuItemDataSources;

            presetItemCollectionTransform.OpenContextMenu(screenPosition);
        }

        public void UpdateShowPresetToggle(bool isLeft)
        {
            var presetCategoryViewModel = SelectedPresetCategory;
            // Ignored when no preset category is selected or the category is not customable, so
            // the toggle never moves such a category off its preset list.
            if (presetCategoryViewModel == null || !presetCategoryViewModel.IsCustomable)
            {
                return;
            }

            // isLeft true shows the preset list; false hides it.
            SelectedPresetCategory.IsShowPreset = isLeft;
        }

        /// <summary>
        /// カスタムアイテムを編集したときに、編集対象のトランスファラブルグループをベイクするためのリスト
        /// </summary>
        protected static readonly string[] s_bakeOnCustomItemEditing =
        {
            "TransferableGroupType.N00.Level1.FaceSkin",
            "TransferableGroupType.N00.Level1.BodySkin",
        };

        /// <summary>
        /// Maps context events onto the view model. History changes become a debounced selection
        /// refresh, and group list or parameter changes become UpdateParameters. Picking or editing
        /// model status changes become UpdateIsLoading, and the remaining events are ignored.
        /// </summary>
        protected class EditingContextEventListener : IEventListener, IDisposable
        {
            protected readonly BasePresetsSelectorViewModel _presetsSelectorViewModel;

            public EditingContextEventListener(BasePresetsSelectorViewModel presetsSelector)
            {
                _presetsSelectorViewModel = presetsSelector;
            }

            public bool Disposed { get; private set; }

            public void Dispose()
            {
                Disposed = true;
            }

            /// <summary>
            /// Goes through the debounced wrapper, so selection is refreshed after the 0.2 second
            /// delay rather than during this call.
            /// </summary>
            public void OnHistoryStatusUpdated(Context sender)
            {
                _presetsSelectorViewModel.UpdateSelectedPresetsDebounced();
            }

            public void OnTransferableGroupListUpdated(Context sender)
            {
                _presetsSelectorViewModel.UpdateParameters();
            }
            
            public void OnTransferableGroupParameterUpdated(Context sender, string transferableGroupId)
            {
                _presetsSelectorViewModel.UpdateParameters();
            }

            public void OnCommandExecutionStatusUpdated(Context sender)
            {
            }

            public void OnPickingModelModificationStatusUpdated(Context sender)
            {
                _presetsSelectorViewModel.UpdateIsLoading();
            }

            public void OnEditingModelModificationStatusUpdated(Context sender)
            {
                _presetsSelectorViewModel.UpdateIsLoading();
            }

            public void OnTransferableContentUpdated(Context sender, string transferableId, TransferableContentType type,
                ITransferableContentUpdatedEventArgs eventArgs)
            {
            }

            public void OnBaseContentUpdated(Context context)
            {
            }

            public void OnDrawContextUpdated(Context sender)
            {
            }
        }
    }
}
