/*
 * Holds a single PresetNameDummy string, set by the constructor and readable only through its
 * getter.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorPanel
{
    public sealed class HairEditorPanel
    {
        public string PresetNameDummy { get; }
        
        public HairEditorPanel(string PresetNameDummy)
        {
            this.PresetNameDummy = PresetNameDummy;
        }
    }
}
