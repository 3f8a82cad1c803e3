/*
 * Holds one read-only Title string, reached through FaceEditorViewModel.ExpressionEditor.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.FaceEditorViewModel.ExpressionEditor
{
    public sealed class ExpressionEditor
    {
        public string Title { get; }

        public ExpressionEditor(string Title)
        {
            this.Title = Title;
        }
    }
}
