/*
 * Wraps the name object that holds the parameter strings and stores it once. The property and its
 * type are both called name, which C# allows.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Category.ParameterModel
{
    public sealed class ParameterModel
    {
        public MilaBex.UI.Messages.Main.ModelEditor.Category.ParameterModel.name.name name
        {
            get;
        }

        public ParameterModel(MilaBex.UI.Messages.Main.ModelEditor.Category.ParameterModel.name.name name)
        {
            this.name = name;
        }
    }
}
