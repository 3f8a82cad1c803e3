/*
 * Holds the four root categories of the preset tree, one each for face, hair, clothing and body,
 * stored as given without copying or checks.
 */
namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class PresetCategoryModelCollection
    {
        public CategoryModel faceRootCategories;
        public CategoryModel hairRootCategories;
        public CategoryModel clothingRootCategories;
        public CategoryModel bodyRootCategories;

        public PresetCategoryModelCollection(CategoryModel faceRootCategories, CategoryModel hairRootCategories,
            CategoryModel clothingRootCategories, CategoryModel bodyRootCategories)
        {
            this.faceRootCategories = faceRootCategories;
            this.hairRootCategories = hairRootCategories;
            this.clothingRootCategories = clothingRootCategories;
            this.bodyRootCategories = bodyRootCategories;
        }
    }
}
