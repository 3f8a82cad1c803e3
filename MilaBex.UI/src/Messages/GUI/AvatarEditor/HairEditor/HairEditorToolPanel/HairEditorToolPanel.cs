/*
 * Read-only group of eight strings keyed Clone through ToggleVisibility in alphabetical order. All
 * are supplied by one constructor call and never reassigned.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorToolPanel
{
    public sealed class HairEditorToolPanel
    {
        public string Clone { get; }
        public string ConvertToBrush { get; }
        public string Delete { get; }
        public string Flip { get; }
        public string Rename { get; }
        public string Smooth { get; }
        public string ToggleEditability { get; }
        public string ToggleVisibility { get; }
        
        /// <summary>
        /// Delete, Rename and ToggleVisibility repeat names used in HairBoneEditorToolPanel. The
        /// two classes are unrelated, though, and each takes its own values.
        /// </summary>
        public HairEditorToolPanel(string Clone, string ConvertToBrush, string Delete, string Flip, string Rename, string Smooth, string ToggleEditability, string ToggleVisibility)
        {
            this.Clone = Clone;
            this.ConvertToBrush = ConvertToBrush;
            this.Delete = Delete;
            this.Flip = Flip;
            this.Rename = Rename;
            this.Smooth = Smooth;
            this.ToggleEditability = ToggleEditability;
            this.ToggleVisibility = ToggleVisibility;
        }
    }
}
