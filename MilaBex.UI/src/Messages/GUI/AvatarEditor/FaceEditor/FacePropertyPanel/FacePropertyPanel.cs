/*
 * Holds one read-only string, PresetNameDummy, which the constructor stores exactly as passed.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.FacePropertyPanel
{
    public sealed class FacePropertyPanel
    {
        public string PresetNameDummy { get; }

        public FacePropertyPanel(string PresetNameDummy)
        {
            this.PresetNameDummy = PresetNameDummy;
        }
    }
}
