/*
 * Holds one string named Default, assigned by the constructor and read-only thereafter.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairishParameter
{
    public sealed class HairishParameter
    {
        public string Default { get; }
        
        public HairishParameter(string Default)
        {
            this.Default = Default;
        }
    }
}
