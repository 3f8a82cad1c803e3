/*
 * Sits at the top of the model editor tree, holding Category, Configuration and
 * ModelEditorViewModel. One ModelEditor object thus reaches every string beneath them, for example
 * ModelEditor.Category.ParameterModel.name.ArmLength. Each child is stored as passed, with no null
 * check, and cannot be replaced afterwards.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor
{
    public sealed class ModelEditor
    {
        public MilaBex.UI.Messages.Main.ModelEditor.Category.Category Category
        {
            get;
        }

        public MilaBex.UI.Messages.Main.ModelEditor.Configuration.Configuration Configuration
        {
            get;
        }

        public MilaBex.UI.Messages.Main.ModelEditor.ModelEditorViewModel.ModelEditorViewModel ModelEditorViewModel
        {
            get;
        }

        public ModelEditor(MilaBex.UI.Messages.Main.ModelEditor.Category.Category Category, MilaBex.UI.Messages.Main.ModelEditor.Configuration.Configuration Configuration, MilaBex.UI.Messages.Main.ModelEditor.ModelEditorViewModel.ModelEditorViewModel ModelEditorViewModel)
        {
            this.Category = Category;
            this.Configuration = Configuration;
            this.ModelEditorViewModel = ModelEditorViewModel;
        }
    }
}
