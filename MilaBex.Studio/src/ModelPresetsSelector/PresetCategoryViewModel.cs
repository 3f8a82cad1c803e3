/*
 * Shows a preset category as two lists: fixed presets built once from the model, and custom items
 * rebuilt from the CustomItemRegistry. The constructor fills the custom list and then subscribes
 * to the registry. Each file update rebuilds that list and recomputes selection from the context's
 * currently active transferable groups. SelectedItemGroup decides which list is shown, and
 * IsShowPreset and IsShowCustomItem are boolean views of it. ClearTransferableGroup removes the
 * category's transferable types from the context.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio.Engine;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class PresetCategoryViewModel : CategoryViewModel, CustomItemRegistry.IListener
	{
		/// <summary>
		/// Which of the two option lists is currently shown.
		/// </summary>
		public enum ItemGroupType
		{
			Preset,
			CustomItem
		}

		private readonly GlobalBus _globalBus;
		private readonly Context _context;
		private readonly PresetCategoryModel _categoryModel;
		private readonly ImmutableArray<PresetOptionViewModel> _presets;
		private readonly CustomItemRegistry _customItemRegistry;
		/// <summary>
		/// Backing list exposed read-only through CustomItemOptions; it is cleared and refilled in
		/// place, so views bound to it see each rebuild.
		/// </summary>
		private readonly ObservableCollection<IOptionViewModel> _customItems;
		/// <summary>
		/// Starts as Preset, the enum's default value.
		/// </summary>
		private ItemGroupType _selectedItemGroup;
		private string _selectedTransferableGroupId;

		public override bool IsVisible
		{
			get
			{
				// With presets the category is always visible; with none, it is visible only while
				// the registry holds at least one custom item for it.
				if (_categoryModel.presets.Length <= 0)
				{
					return _categoryModel.GetCustomItems(_customItemRegistry).Count > 0;
				}
				return true;
			}
		}

		public override bool IsCustomable
		{
			get
			{
				return _categoryModel.isCustomable;
			}
		}

		public bool IsRemovable
		{
			get
			{
				return _categoryModel.isRemovable;
			}
		}

		public string[] ConflictingTransferableTypes
		{
			get
			{
				return _categoryModel.conflictingTransferableTypes;
			}
		}

		public KeyValuePair<string, string>[] FallbacksForCustomModel
		{
			get
			{
				return _categoryModel.GetFallbacksForCustomModel();
			}
		}

		public ItemGroupType SelectedItemGroup
		{
			get
			{
				return _selectedItemGroup;
			}
			// Raises change notifications for every property derived from the group, with no check
			// for an unchanged value.
			set
			{
				_selectedItemGroup = value;
				OnPropertyChanged("SelectedItemGroup");
				OnPropertyChanged("IsShowPreset");
				OnPropertyChanged("IsShowCustomItem");
				OnPropertyChanged("PresetOptions");
			}
		}

		public bool IsShowPreset
		{
			get
			{
				return SelectedItemGroup == ItemGroupType.Preset;
			}
			set
			{
				// Only two groups exist, so false selects CustomItem.
				if (value)
				{
					SelectedItemGroup = ItemGroupType.Preset;
				}
				else
				{
					SelectedItemGroup = ItemGroupType.CustomItem;
				}
				OnPropertyChanged("IsShowPreset");
				OnPropertyChanged("SelectedItemGroup");
				OnPropertyChanged("IsShowCustomItem");
				OnPropertyChanged("PresetOptions");
			}
		}

		public bool IsShowCustomItem
		{
			get
			{
				return SelectedItemGroup == ItemGroupType.CustomItem;
			}
			set
			{
				if (value)
				{
					SelectedItemGroup = ItemGroupType.CustomItem;
				}
				else
				{
					SelectedItemGroup = ItemGroupType.Preset;
				}
				OnPropertyChanged("IsShowCustomItem");
				OnPropertyChanged("SelectedItemGroup");
				OnPropertyChanged("IsShowPreset");
				OnPropertyChanged("PresetOptions");
			}
		}

		public IReadOnlyCollection<IOptionViewModel> PresetOptions
		{
			get
			{
				// Builds a new list on each read, with a clear option first when the category is
				// removable; for example, removable with three presets gives four entries, and
				// non-removable gives three, since the null placeholder is filtered out.
				return (from x in new IOptionViewModel[1] { _categoryModel.isRemovable ? new ClearOptionViewModel(this) : null }.Concat(_presets)
					where x != null
					select x).ToList();
			}
		}

		public ReadOnlyObservableCollection<IOptionViewModel> CustomItemOptions { get; }

		public PresetCategoryViewModel(IPresetsSelectorViewModel presetsSelectorViewModel, CategoryViewModel parent, Model engine, PresetCategoryModel categoryModel, CustomItemRegistry customItemRegistry, PresetOptionViewModel.PresetSelectAction presetSelectAction)
			: base(presetsSelectorViewModel, parent, engine, categoryModel, customItemRegistry, presetSelectAction)
		{
			// The base constructor has already received the model before this check runs.
			if (categoryModel == null)
			{
				throw new ArgumentNullException("categoryModel");
			}
			_globalBus = presetsSelectorViewModel.GlobalBus;
			_categoryModel = categoryModel;
			_context = presetsSelectorViewModel.Context;
			_customItemRegistry = customItemRegistry;
			ImmutableArray<PresetOptionViewModel>.Builder builder = ImmutableArray.CreateBuilder<PresetOptionViewModel>(categoryModel.presets.Length);
			PresetModel[] presets = categoryModel.presets;
			foreach (PresetModel presetModel in presets)
			{
				// Each preset gets its own thumbnail provider, along with the category's conflict,
				// fallback and preservation settings.
				builder.Add(new PresetOptionViewModel(presetsSelectorViewModel, presetModel, categoryModel.transferableGroupType, categoryModel.conflictingTransferableTypes, categoryModel.fallbacks, presetsSelectorViewModel.Context, categoryModel.preserveBoneTransformParameter, categoryModel.preserveColor, categoryModel.colorOverwriteHints, presetSelectAction, _customItemRegistry, _globalBus.CreateThumbnailProvider()));
			}
			_presets = builder.ToImmutable();
			_customItems = new ObservableCollection<IOptionViewModel>();
			CustomItemOptions = new ReadOnlyObservableCollection<IOptionViewModel>(_customItems);
			// The custom list is filled before subscribing, so it is populated even before any
			// registry notification.
			UpdateCustomItemList();
			_customItemRegistry.Subscribe(this);
		}

		public override void UpdateIsSelected(IReadOnlyDictionary<string, TransferableGroupInfo> activeTransferableGroups, IReadOnlyDictionary<CustomItemId, TransferableGroupInfo> customItemIndex)
		{
			ImmutableArray<PresetOptionViewModel>.Enumerator enumerator = _presets.GetEnumerator();
			while (enumerator.MoveNext())
			{
				PresetOptionViewModel current = enumerator.Current;
				current.UpdateIsSelected(activeTransferableGroups, customItemIndex);
			}
			// Selection is updated for presets, then custom items, then child categories.
			foreach (IOptionViewModel customItem in _customItems)
			{
				customItem.UpdateIsSelected(activeTransferableGroups, customItemIndex);
			}
			ImmutableArray<CategoryViewModel>.Enumerator enumerator2 = base.Children.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				CategoryViewModel current2 = enumerator2.Current;
				current2.UpdateIsSelected(activeTransferableGroups, customItemIndex);
			}
		}

		public override void UpdateParameters()
		{
			ImmutableArray<CategoryViewModel>.Enumerator enumerator = base.Children.GetEnumerator();
			while (enumerator.MoveNext())
			{
				CategoryViewModel current = enumerator.Current;
				current.UpdateParameters();
			}
		}

		public void OnUpdateFiles(CustomItemRegistry sender, IReadOnlyCollection<CustomItemObservationFailureItem> customItemObservationFailureItems)
		{
			// The list is rebuilt first so that newly created custom item options also get their
			// selection state.
			UpdateCustomItemList();
			(Dictionary<string, TransferableGroupInfo> activeTransferableGroups, Dictionary<CustomItemId, TransferableGroupInfo> customItemIndex) activeTransferableGroupsAndCustomItemIndex = _context.GetActiveTransferableGroupsWithCustomItemIndex();
			Dictionary<string, TransferableGroupInfo> activeTransferableGroups = activeTransferableGroupsAndCustomItemIndex.activeTransferableGroups;
			Dictionary<CustomItemId, TransferableGroupInfo> customItemIndex = activeTransferableGroupsAndCustomItemIndex.customItemIndex;
			UpdateIsSelected(activeTransferableGroups, customItemIndex);
		}

		/// <summary>
		/// Stash updates need no reaction in this category.
		/// </summary>
		public void OnUpdateStashed(CustomItemRegistry sender)
		{
		}

		private void UpdateCustomItemList()
		{
			IReadOnlyList<FileCustomItemModel> customItems = _categoryModel.GetCustomItems(_customItemRegistry);
			CustomItemCategoryModel customItemCategoryModel = _categoryModel.CreateCustomItemCategoryModel();
			// Add and import entries appear only when the model has an addCustomItem; they come
			// first, followed by file items newest first by TimestampForSorting.
			ICustomItemModel[] second = new ICustomItemModel[0];
			if (_categoryModel.addCustomItem != null)
			{
				second = new ICustomItemModel[2]
				{
					_categoryModel.addCustomItem,
					new ImportCustomItemModel()
				};
			}
			IEnumerable<ICustomItemModel> source = second.Concat(from customItemModel in customItems
				orderby customItemModel.TimestampForSorting descending
				select customItemModel);
			// Every rebuild replaces all custom option view models with new instances.
			_customItems.Clear();
			foreach (ICustomItemModel item in source)
			{
				// Items matching none of these types are skipped.
				switch (item)
				{
				case AddCustomItemModelBase addCustomItemModelBase:
					_customItems.Add(new AddCustomItemOptionViewModel(base.Resources, _globalBus, _categoryModel, _customItemRegistry, addCustomItemModelBase, _context, _presetsSelectorViewModel));
					break;
				case ImportCustomItemModel importCustomItemModel:
					_customItems.Add(new ImportCustomItemOptionViewModel(base.Resources, _globalBus, _customItemRegistry, importCustomItemModel));
					break;
				case FileCustomItemModel model:
					_customItems.Add(new CustomItemOptionViewModel(_presetsSelectorViewModel, _categoryModel, model, _customItemRegistry, customItemCategoryModel, _globalBus.CreateThumbnailProvider(), _globalBus, _context));
					break;
				}
			}
		}

		public void ClearTransferableGroup()
		{
			// Does nothing while the context is already modifying the editing model; on removal,
			// success is ignored and exceptions are logged through Unity.
			if (!_context.IsModifyingEditingModel)
			{
				_context.RemoveTransferablesWithType(_categoryModel.transferableTypes, delegate
				{
				}, UnityEngine.Debug.LogException);
			}
		}

		/// <summary>
		/// Only preset options are prepared; custom item options and children are left alone.
		/// </summary>
		public override void PrepareResources()
		{
			ImmutableArray<PresetOptionViewModel>.Enumerator enumerator = _presets.GetEnumerator();
			while (enumerator.MoveNext())
			{
				PresetOptionViewModel current = enumerator.Current;
				current.PrepareResources();
			}
		}

		public override void DiscardResources()
		{
			ImmutableArray<PresetOptionViewModel>.Enumerator enumerator = _presets.GetEnumerator();
			while (enumerator.MoveNext())
			{
				PresetOptionViewModel current = enumerator.Current;
				current.DiscardResources();
			}
		}
	}
}
