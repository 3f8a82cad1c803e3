/*
 * Immutable holder for one Title string, set once by the constructor and only readable afterwards.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairBoneEditorScreenTransform
{
    public sealed class HairBoneEditorScreenTransform
    {
        public string Title { get; }
        
        public HairBoneEditorScreenTransform(string Title)
        {
            this.Title = Title;
        }
    }
}
