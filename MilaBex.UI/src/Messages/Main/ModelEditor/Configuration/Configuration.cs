/*
 * Wraps a single CombinedParameterViewModel. Reading a combined-parameter string therefore takes
 * the path Configuration.CombinedParameterViewModel.Name followed by the property, each step a
 * get-only reference set at construction.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Configuration
{
    public sealed class Configuration
    {
        public MilaBex.UI.Messages.Main.ModelEditor.Configuration.CombinedParameterViewModel.CombinedParameterViewModel CombinedParameterViewModel
        {
            get;
        }

        public Configuration(MilaBex.UI.Messages.Main.ModelEditor.Configuration.CombinedParameterViewModel.CombinedParameterViewModel CombinedParameterViewModel)
        {
            this.CombinedParameterViewModel = CombinedParameterViewModel;
        }
    }
}
