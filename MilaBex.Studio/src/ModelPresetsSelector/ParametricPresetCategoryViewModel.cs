/*
 * Combines a parameter category and a preset category into one category, building both from the
 * model's two sub-models with itself as parent. Update calls fan out to both parts and then to the
 * base Children. Resource calls go to the two parts only. Customability is taken from the preset
 * part.
 */
using System.Collections.Generic;
using MilaBex.Studio.Engine;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class ParametricPresetCategoryViewModel : CategoryViewModel
	{
		public ParameterCategoryViewModel ParameterCategoryViewModel { get; }

		public PresetCategoryViewModel PresetCategoryViewModel { get; }

		public override bool IsCustomable
		{
			get
			{
				return PresetCategoryViewModel.IsCustomable;
			}
		}

		public ParametricPresetCategoryViewModel(IPresetsSelectorViewModel presetsSelectorViewModel, CategoryViewModel parent, Model engine, ParametricPresetCategoryModel model, CustomItemRegistry customItemRegistry, PresetOptionViewModel.PresetSelectAction presetSelectAction)
			: base(presetsSelectorViewModel, parent, engine, model, customItemRegistry, presetSelectAction)
		{
			// Passing this as parent places both parts under this category rather than under the
			// caller's parent.
			ParameterCategoryViewModel = new ParameterCategoryViewModel(presetsSelectorViewModel, this, engine, model.parameterCategoryViewModel, customItemRegistry, presetSelectAction);
			PresetCategoryViewModel = new PresetCategoryViewModel(presetsSelectorViewModel, this, engine, model.presetCategoryViewModel, customItemRegistry, presetSelectAction);
		}

		/// <summary>
		/// Order is parameter part, preset part, then children.
		/// </summary>
		public override void UpdateIsSelected(IReadOnlyDictionary<string, TransferableGroupInfo> activeTransferableGroups, IReadOnlyDictionary<CustomItemId, TransferableGroupInfo> customItemIndex)
		{
			ParameterCategoryViewModel.UpdateIsSelected(activeTransferableGroups, customItemIndex);
			PresetCategoryViewModel.UpdateIsSelected(activeTransferableGroups, customItemIndex);
			foreach (CategoryViewModel child in base.Children)
			{
				child.UpdateIsSelected(activeTransferableGroups, customItemIndex);
			}
		}

		public override void UpdateParameters()
		{
			ParameterCategoryViewModel.UpdateParameters();
			PresetCategoryViewModel.UpdateParameters();
			foreach (CategoryViewModel child in base.Children)
			{
				child.UpdateParameters();
			}
		}

		/// <summary>
		/// Children are not prepared or discarded here, only the two parts.
		/// </summary>
		public override void PrepareResources()
		{
			ParameterCategoryViewModel.PrepareResources();
			PresetCategoryViewModel.PrepareResources();
		}

		public override void DiscardResources()
		{
			ParameterCategoryViewModel.DiscardResources();
			PresetCategoryViewModel.DiscardResources();
		}
	}
}
