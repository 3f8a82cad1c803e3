/*
 * Builds a tree of category view models that mirrors a CategoryModel tree, picking a subclass for
 * each child by its model type. The selected category is stored only in the shared presets
 * selector view model, so each node works out IsSelectedCategory and its colors by comparing
 * itself against it. UpdateIsSelectedCategory sends change notices down the whole subtree.
 * UpdateIsSelected and UpdateParameters are passed on to children in the same way, and subclasses
 * override them. Parent is used to navigate back up, and lookups by transferable group type search
 * the subtree depth first.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using CyveZo.Editing;
using CyveZo.Common.Types;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using UnityEngine;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public class CategoryViewModel : ViewModelBase, ICategoryItemViewModel
	{
		private readonly CategoryModel _categoryModel;
		protected readonly IPresetsSelectorViewModel _presetsSelectorViewModel;

		public CategoryViewModel Parent { get; }
		public ImmutableArray<CategoryViewModel> Children { get; }
		public virtual bool IsCustomable { get; }
		public TemporaryCustomItemViewModel TemporaryCustomItem { get; }
		public virtual bool IsVisible { get; protected set; } = true;

		/// <summary>
		/// Builds the whole subtree recursively: each child view model gets this node as its parent
		/// and builds its own children in turn. Name and TranslationKey are copied from the model
		/// only after the children exist.
		/// </summary>
		public CategoryViewModel(
			IPresetsSelectorViewModel presetsSelectorViewModel,
			CategoryViewModel parent,
			Model engine,
			CategoryModel categoryModel,
			CustomItemRegistry customItemRegistry,
			PresetOptionViewModel.PresetSelectAction presetSelectAction
		) : base(presetsSelectorViewModel.Resources)
		{
			if (presetsSelectorViewModel == null)
			{
				throw new ArgumentNullException(nameof(presetsSelectorViewModel));
			}

			if (categoryModel == null)
			{
				throw new ArgumentNullException(nameof(categoryModel));
			}

			_presetsSelectorViewModel = presetsSelectorViewModel;
			_categoryModel = categoryModel;
			Parent = parent;
			TemporaryCustomItem = new TemporaryCustomItemViewModel(presetsSelectorViewModel.GlobalBus, customItemRegistry, engine, _categoryModel.CreateCustomItemCategoryModel(), categoryModel as PresetCategoryModel);

			ImmutableArray<CategoryViewModel>.Builder builder = ImmutableArray.CreateBuilder<CategoryViewModel>(categoryModel.children.Length);
			foreach (CategoryModel child in categoryModel.children)
			{
				if (child is PresetCategoryModel)
				{
					builder.Add(new PresetCategoryViewModel(presetsSelectorViewModel, this, engine, (PresetCategoryModel)child, customItemRegistry, presetSelectAction));
				}
				else if (child is ParameterCategoryModel)
				{
					builder.Add(new ParameterCategoryViewModel(presetsSelectorViewModel, this, engine, (ParameterCategoryModel)child, customItemRegistry, presetSelectAction));
				}
				else if (child is ParametricPresetCategoryModel)
				{
					builder.Add(new ParametricPresetCategoryViewModel(presetsSelectorViewModel, this, engine, (ParametricPresetCategoryModel)child, customItemRegistry, presetSelectAction));
				}
				else if (child is ExpressionCategoryModel)
				{
					builder.Add(new ExpressionCategoryViewModel(presetsSelectorViewModel, this, engine, (ExpressionCategoryModel)child, customItemRegistry, presetSelectAction));
				}
				else if (child != null)
				{
					builder.Add(new CategoryViewModel(presetsSelectorViewModel, this, engine, child, customItemRegistry, presetSelectAction));
				}
				else
				{
					throw new InvalidCastException($"CategoryModel of unknown type: {child}");
				}
			}

			Children = builder.ToImmutable();
			Name = _categoryModel.name;
			TranslationKey = _categoryModel.translationKey;
		}

		/// <summary>
		/// The model recomputes its display name first, then Name is copied again and announced so
		/// bindings show the translated text.
		/// </summary>
		protected override void OnUpdateLanguage()
		{
			base.OnUpdateLanguage();

			_categoryModel.UpdateDisplayNameLanguage();
			Name = _categoryModel.name;
			OnPropertyChanged(nameof(Name));
		}

		public bool IsSelectedCategory
		{
			get => _presetsSelectorViewModel.SelectedCategory == this;
			// Assigning true makes this node the shared selected category; assigning false leaves
			// the selection as it is and only re-announces the colors.
			set
			{
				if (value)
				{
					_presetsSelectorViewModel.SelectedCategory = this;
				}
				OnPropertyChanged(nameof(BackgroundColor));
				OnPropertyChanged(nameof(TextColor));
			}
		}

		public string Name { get; private set; }
		public string TranslationKey { get; private set; }
		public string Icon => _categoryModel.icon;

		public Color BackgroundColor => IsSelectedCategory ? Colors.Gray10 : Colors.GrayWhite;
		public Color TextColor => IsSelectedCategory ? Colors.Gray60 : Colors.Gray40;


		public string TransferableGroupType => _categoryModel.transferableGroupType;

		/// <summary>
		/// Because selection is stored once in the shared view model, every node in the subtree
		/// must re-announce IsSelectedCategory and its colors after it changes, or the view keeps
		/// stale highlighting.
		/// </summary>
		public void UpdateIsSelectedCategory()
		{
			OnPropertyChanged(nameof(IsSelectedCategory));
			OnPropertyChanged(nameof(BackgroundColor));
			OnPropertyChanged(nameof(TextColor));
			foreach (CategoryViewModel child in Children)
			{
				child.UpdateIsSelectedCategory();
			}
		}

		public virtual void UpdateIsSelected(IReadOnlyDictionary<string, TransferableGroupInfo> activeTransferableGroups, IReadOnlyDictionary<CustomItemId, TransferableGroupInfo> customItemIndex)
		{
			foreach (var child in Children)
			{
				child.UpdateIsSelected(activeTransferableGroups, customItemIndex);
			}
		}

		public virtual void UpdateParameters()
		{
			foreach (var child in Children)
			{
				child.UpdateParameters();
			}
		}

		public void ReturnToParent()
		{
			// Only the root has no parent.
			if (Parent == null)
			{
				throw new InvalidOperationException("Return to parent called in root category");
			}

			// Parent.Children[0] always exists here, because this node is itself one of Parent's
			// children.
			if (Parent.Parent == null)
			{
				// Parentがルートの場合、アバターの項目が選択されるようにしたい
				Parent.Children[0].IsSelectedCategory = true;
			}
			else
			{
				Parent.IsSelectedCategory = true;
			}
		}

		/// <summary>
		/// Pre-order depth-first search: the node itself is tested before its children, and the
		/// first match is returned. For example, if this node and a grandchild both have type
		/// "hair", this node is returned. Returns null when nothing in the subtree matches.
		/// </summary>
		private static CategoryViewModel FindTransferableGroupType(CategoryViewModel preset, string targetType)
		{
			if (preset.TransferableGroupType == targetType)
			{
				return preset;
			}

			foreach (var child in preset.Children)
			{
				var result = FindTransferableGroupType(child, targetType);
				if (result != null)
				{
					return result;
				}
			}

			return null;
		}

		public CategoryViewModel FindTransferableGroupType(string targetType)
		{
			return FindTransferableGroupType(this, targetType);
		}

		/// <summary>
		/// Hooks for subclasses; the base category has no resources to prepare or discard.
		/// </summary>
		public virtual void PrepareResources()
		{
		}

		public virtual void DiscardResources()
		{
		}
	}
}
