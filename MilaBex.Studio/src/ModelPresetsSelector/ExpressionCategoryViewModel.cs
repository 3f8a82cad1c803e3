/*
 * Category view model for expression categories; it adds no members and hands every argument
 * straight to the CategoryViewModel base constructor.
 */
using MilaBex.Studio.Engine;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class ExpressionCategoryViewModel : CategoryViewModel
	{
		public ExpressionCategoryViewModel(IPresetsSelectorViewModel presetsSelectorViewModel, CategoryViewModel parent, Model engine, ExpressionCategoryModel model, CustomItemRegistry customItemRegistry, PresetOptionViewModel.PresetSelectAction presetSelectAction)
			: base(presetsSelectorViewModel, parent, engine, model, customItemRegistry, presetSelectAction)
		{
		}
	}
}
