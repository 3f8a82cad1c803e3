/*
 * Turns a ParameterCategoryModel into a flat, immutable list of parameter view models, one per
 * parameter model across all its sections. The concrete view model is chosen by the parameter
 * model's runtime type. UpdateParameters refreshes every parameter value and then recurses into
 * child categories, while UpdateIsSelected only recurses. The category is never customable, and
 * its resource hooks do nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelConfiguration;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Common.Types;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class ParameterCategoryViewModel : CategoryViewModel
	{
		/// <summary>
		/// Ordered by section, then by the order of parameter models within each section.
		/// </summary>
		public ImmutableArray<IParameterViewModel> Parameters { get; }

		public override bool IsCustomable
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Marks this category as the selected one through the base class flag.
		/// </summary>
		public void Select()
		{
			base.IsSelectedCategory = true;
		}

		public ParameterCategoryViewModel(IPresetsSelectorViewModel presetsSelectorViewModel, CategoryViewModel parent, Model engine, ParameterCategoryModel categoryModel, CustomItemRegistry customItemRegistry, PresetOptionViewModel.PresetSelectAction presetSelectAction)
			: base(presetsSelectorViewModel, parent, engine, categoryModel, customItemRegistry, presetSelectAction)
		{
			List<IParameterViewModel> list = new List<IParameterViewModel>();
			foreach (ParameterSection parameter in categoryModel.parameters)
			{
				// Every parameter built from this section is bound to the same transferable group
				// type.
				string transferableGroupType = parameter.transferableGroupType;
				foreach (ParameterModel parameterModel in parameter.parameterModels)
				{
					// Bone parameters take their keys directly, while blend shape parameters wrap
					// each key in a BlendShapeTransformPath first.
					switch (parameterModel)
					{
					case SingleParameterModel singleParameterModel:
					{
						BoneTransformParameterViewModel boneParameter = new BoneTransformParameterViewModel(presetsSelectorViewModel.Resources, presetsSelectorViewModel.Context, transferableGroupType, singleParameterModel.key, singleParameterModel.displayName, singleParameterModel.translationKey);
						list.Add(boneParameter);
						break;
					}
					case SingleBlendShapeParameterModel singleBlendShapeParameterModel:
					{
						BlendShapeTransformPath blendShapeTransform = new BlendShapeTransformPath(singleBlendShapeParameterModel.key);
						BlendShapeTransformParameterViewModel blendShapeParameter = new BlendShapeTransformParameterViewModel(presetsSelectorViewModel.Resources, presetsSelectorViewModel.Context, transferableGroupType, blendShapeTransform, singleBlendShapeParameterModel.displayName, singleBlendShapeParameterModel.translationKey);
						list.Add(blendShapeParameter);
						break;
					}
					case CombinedParameterModel combinedParameterModel:
					{
						// The combined constructors take the negative key before the positive key,
						// the reverse of the model's field order when read positive-first.
						CombinedBoneTransformParameterViewModel combinedBoneParameter = new CombinedBoneTransformParameterViewModel(presetsSelectorViewModel.Resources, presetsSelectorViewModel.Context, transferableGroupType, combinedParameterModel.negativeKey, combinedParameterModel.positiveKey, combinedParameterModel.displayName, combinedParameterModel.translationKey);
						list.Add(combinedBoneParameter);
						break;
					}
					case CombinedBlendShapeParameterModel combinedBlendShapeParameterModel:
					{
						BlendShapeTransformPath positiveBlendShapeTransform = new BlendShapeTransformPath(combinedBlendShapeParameterModel.positiveKey);
						BlendShapeTransformPath negativeBlendShapeTransform = new BlendShapeTransformPath(combinedBlendShapeParameterModel.negativeKey);
						CombinedBlendShapeTransformParameterViewModel combinedBlendShapeParameter = new CombinedBlendShapeTransformParameterViewModel(presetsSelectorViewModel.Resources, presetsSelectorViewModel.Context, transferableGroupType, negativeBlendShapeTransform, positiveBlendShapeTransform, combinedBlendShapeParameterModel.displayName, combinedBlendShapeParameterModel.translationKey);
						list.Add(combinedBlendShapeParameter);
						break;
					}
					default:
						// A parameter model of any other subtype aborts construction of the whole
						// category.
						throw new InvalidOperationException($"ParameterModel of unknown type: {parameterModel}");
					}
				}
			}
			Parameters = list.ToImmutableArray();
		}

		/// <summary>
		/// Holds no option selection of its own, so it only passes the active groups down to child
		/// categories.
		/// </summary>
		public override void UpdateIsSelected(IReadOnlyDictionary<string, TransferableGroupInfo> activeTransferableGroups, IReadOnlyDictionary<CustomItemId, TransferableGroupInfo> customItemIndex)
		{
			ImmutableArray<CategoryViewModel>.Enumerator enumerator = base.Children.GetEnumerator();
			while (enumerator.MoveNext())
			{
				CategoryViewModel current = enumerator.Current;
				current.UpdateIsSelected(activeTransferableGroups, customItemIndex);
			}
		}

		/// <summary>
		/// Parameter values are refreshed before the children are asked to refresh theirs.
		/// </summary>
		public override void UpdateParameters()
		{
			ImmutableArray<IParameterViewModel>.Enumerator enumerator = Parameters.GetEnumerator();
			while (enumerator.MoveNext())
			{
				enumerator.Current.UpdateValue();
			}
			ImmutableArray<CategoryViewModel>.Enumerator enumerator2 = base.Children.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				CategoryViewModel current = enumerator2.Current;
				current.UpdateParameters();
			}
		}

		public override void PrepareResources()
		{
		}

		public override void DiscardResources()
		{
		}
	}
}
