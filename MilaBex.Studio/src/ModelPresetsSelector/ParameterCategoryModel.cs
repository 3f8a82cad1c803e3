/*
 * Category whose content is a list of parameter sections, empty by default.
 */
namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class ParameterCategoryModel : CategoryModel
    {
        public ParameterSection[] parameters;

        public ParameterCategoryModel()
        {
            parameters = new ParameterSection[0];
        }
    }
}
