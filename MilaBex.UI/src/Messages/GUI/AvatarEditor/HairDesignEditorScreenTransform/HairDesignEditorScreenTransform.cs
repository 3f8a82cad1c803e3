/*
 * Wraps a single Title string fixed at construction; the sealed class exposes it read-only and
 * checks nothing.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairDesignEditorScreenTransform
{
    public sealed class HairDesignEditorScreenTransform
    {
        public string Title { get; }
        
        public HairDesignEditorScreenTransform(string Title)
        {
            this.Title = Title;
        }
    }
}
