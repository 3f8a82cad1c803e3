/*
 * Marker subtype; ConstructCategoryViewModel maps it to ExpressionCategoryViewModel.
 */
namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class ExpressionCategoryModel : CategoryModel
    {
    }
}
