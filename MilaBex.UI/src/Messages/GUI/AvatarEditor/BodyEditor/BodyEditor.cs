/*
 * Wraps one BodyEditorViewModel object, taken in the constructor and exposed read-only; it adds no
 * strings and no logic of its own.
 */
using MilaBex.UI.Messages.GUI.AvatarEditor.BodyEditor.BodyEditorViewModel;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.BodyEditor
{
    public sealed class BodyEditor
    {
        public BodyEditorViewModel.BodyEditorViewModel BodyEditorViewModel { get; }

        public BodyEditor(BodyEditorViewModel.BodyEditorViewModel BodyEditorViewModel)
        {
            this.BodyEditorViewModel = BodyEditorViewModel;
        }
    }
}
