/*
 * Wraps one HairGroup string in a sealed, read-only object set by the constructor.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairGroupViewModel
{
    public sealed class HairGroupViewModel
    {
        public string HairGroup { get; }
        
        public HairGroupViewModel(string HairGroup)
        {
            this.HairGroup = HairGroup;
        }
    }
}
