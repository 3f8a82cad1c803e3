/*
 * Wraps one instance of the nested name type. The constructor sets it once, and the get-only name
 * property only reads it back.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Category.CategoryModel
{
    public sealed class CategoryModel
    {
        public MilaBex.UI.Messages.Main.ModelEditor.Category.CategoryModel.name.name name
        {
            get;
        }

        public CategoryModel(MilaBex.UI.Messages.Main.ModelEditor.Category.CategoryModel.name.name name)
        {
            this.name = name;
        }
    }
}
