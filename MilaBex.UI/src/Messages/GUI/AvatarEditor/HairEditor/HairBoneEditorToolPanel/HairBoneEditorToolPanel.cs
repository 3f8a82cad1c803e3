/*
 * Immutable set of four strings keyed Delete, RemoveHairFromBoneGroup, Rename and
 * ToggleVisibility. They are assigned only in the constructor, with no null check.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel
{
    public sealed class HairBoneEditorToolPanel
    {
        public string Delete { get; }
        public string RemoveHairFromBoneGroup { get; }
        public string Rename { get; }
        public string ToggleVisibility { get; }
        
        public HairBoneEditorToolPanel(string Delete, string RemoveHairFromBoneGroup, string Rename, string ToggleVisibility)
        {
            this.Delete = Delete;
            this.RemoveHairFromBoneGroup = RemoveHairFromBoneGroup;
            this.Rename = Rename;
            this.ToggleVisibility = ToggleVisibility;
        }
    }
}
