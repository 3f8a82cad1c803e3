/*
 * Carries one Toast string, which is set in the constructor and read-only afterwards.
 */
namespace MilaBex.UI.Messages.Main.MainViewModel.ARNotSupportedError
{
    public sealed class ARNotSupportedError
    {
        public string Toast { get; }

        public ARNotSupportedError(string Toast)
        {
            this.Toast = Toast;
        }
    }
}
