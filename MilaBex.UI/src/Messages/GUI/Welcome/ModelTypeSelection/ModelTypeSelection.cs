/*
 * Stores the Back and Header strings once at construction; the get-only properties keep them
 * fixed.
 */
namespace MilaBex.UI.Messages.GUI.Welcome.ModelTypeSelection
{
    public sealed class ModelTypeSelection
    {
        public string Back { get; }
        public string Header { get; }

        public ModelTypeSelection(string Back, string Header)
        {
            this.Back = Back;
            this.Header = Header;
        }
    }
}
