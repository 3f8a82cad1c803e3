/*
 * Keeps one Toast string, which the constructor stores and nothing later reassigns.
 */
namespace MilaBex.UI.Messages.Main.MainViewModel.LoadModelFailed
{
    public sealed class LoadModelFailed
    {
        public string Toast { get; }

        public LoadModelFailed(string Toast)
        {
            this.Toast = Toast;
        }
    }
}
