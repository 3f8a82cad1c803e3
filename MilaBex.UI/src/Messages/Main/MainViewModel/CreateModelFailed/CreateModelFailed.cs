/*
 * Holds a single Toast string that is fixed at construction and not validated.
 */
namespace MilaBex.UI.Messages.Main.MainViewModel.CreateModelFailed
{
    public sealed class CreateModelFailed
    {
        public string Toast { get; }

        public CreateModelFailed(string Toast)
        {
            this.Toast = Toast;
        }
    }
}
