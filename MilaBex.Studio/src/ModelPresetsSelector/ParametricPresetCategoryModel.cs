/*
 * Pairs a parameter category with a preset category. ConstructCategoryViewModel maps it to
 * ParametricPresetCategoryViewModel, whose halves the selector exposes separately.
 */
namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class ParametricPresetCategoryModel : CategoryModel
    {
        public ParameterCategoryModel parameterCategoryViewModel;
        public PresetCategoryModel presetCategoryViewModel;
        public ParametricPresetCategoryModel(ParameterCategoryModel parameterCategoryViewModel, PresetCategoryModel presetCategoryViewModel)
        {
            this.parameterCategoryViewModel = parameterCategoryViewModel;
            this.presetCategoryViewModel = presetCategoryViewModel;
        }
    }
}
