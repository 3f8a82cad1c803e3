/*
 * Wraps one instance of the nested Name type. The constructor assigns it once, and the get-only
 * Name property reads it back.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Configuration.CombinedParameterViewModel
{
    public sealed class CombinedParameterViewModel
    {
        public MilaBex.UI.Messages.Main.ModelEditor.Configuration.CombinedParameterViewModel.Name.Name Name
        {
            get;
        }

        public CombinedParameterViewModel(MilaBex.UI.Messages.Main.ModelEditor.Configuration.CombinedParameterViewModel.Name.Name Name)
        {
            this.Name = Name;
        }
    }
}
