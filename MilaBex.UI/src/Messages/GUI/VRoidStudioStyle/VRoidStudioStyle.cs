/*
 * Keeps one string, Duplicate, which is set at construction and never changed afterwards.
 */
namespace MilaBex.UI.Messages.GUI.VRoidStudioStyle
{
    public sealed class VRoidStudioStyle
    {
        public string Duplicate { get; }

        public VRoidStudioStyle(string Duplicate)
        {
            this.Duplicate = Duplicate;
        }
    }
}
