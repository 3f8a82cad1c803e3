/*
 * Holds a single Header string, which is fixed at construction.
 */
namespace MilaBex.UI.Messages.GUI.Welcome.Samples
{
    public sealed class Samples
    {
        public string Header { get; }

        public Samples(string Header)
        {
            this.Header = Header;
        }
    }
}
