/*
 * Holds the single Toast string, set in the constructor and afterwards only readable.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Category.PresetOptionViewModel.LoadFailed
{
    public sealed class LoadFailed
    {
        public string Toast
        {
            get;
        }

        public LoadFailed(string Toast)
        {
            this.Toast = Toast;
        }
    }
}
