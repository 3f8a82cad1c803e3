/*
 * Bundles a CategoryModel, a ParameterModel and a PresetOptionViewModel into one object that
 * cannot change after construction.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Category
{
    public sealed class Category
    {
        public MilaBex.UI.Messages.Main.ModelEditor.Category.CategoryModel.CategoryModel CategoryModel
        {
            get;
        }

        public MilaBex.UI.Messages.Main.ModelEditor.Category.ParameterModel.ParameterModel ParameterModel
        {
            get;
        }
        public MilaBex.UI.Messages.Main.ModelEditor.Category.PresetOptionViewModel.PresetOptionViewModel PresetOptionViewModel
        {
            get;
        }

        /// <summary>
        /// No argument is checked, so a null passed here is stored as is and later returned by that
        /// property.
        /// </summary>
        public Category(MilaBex.UI.Messages.Main.ModelEditor.Category.CategoryModel.CategoryModel CategoryModel, MilaBex.UI.Messages.Main.ModelEditor.Category.ParameterModel.ParameterModel ParameterModel, MilaBex.UI.Messages.Main.ModelEditor.Category.PresetOptionViewModel.PresetOptionViewModel PresetOptionViewModel)
        {
            this.CategoryModel = CategoryModel;
            this.ParameterModel = ParameterModel;
            this.PresetOptionViewModel = PresetOptionViewModel;
        }
    }
}
