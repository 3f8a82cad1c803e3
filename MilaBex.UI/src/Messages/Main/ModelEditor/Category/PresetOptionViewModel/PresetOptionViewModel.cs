/*
 * Wraps one LoadFailed instance. The fully qualified type name keeps the type distinct from the
 * property and the namespace that share the name LoadFailed.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Category.PresetOptionViewModel
{
    public sealed class PresetOptionViewModel
    {
        public MilaBex.UI.Messages.Main.ModelEditor.Category.PresetOptionViewModel.LoadFailed.LoadFailed LoadFailed
        {
            get;
        }

        public PresetOptionViewModel(MilaBex.UI.Messages.Main.ModelEditor.Category.PresetOptionViewModel.LoadFailed.LoadFailed LoadFailed)
        {
            this.LoadFailed = LoadFailed;
        }
    }
}
