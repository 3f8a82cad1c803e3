/*
 * Bundles three string holders, BlendShapeCompositionViewModel, FaceEditorViewModel and
 * FacePropertyPanel, into one read-only object. Each is stored by reference as passed, so a null
 * argument only surfaces when a reader dereferences it.
 */
using MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.BlendShapeCompositionViewModel;
using MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.FaceEditorViewModel;
using MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.FacePropertyPanel;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor
{
    public sealed class FaceEditor
    {
        /// <summary>
        /// The types are written as Namespace.Class because, inside this namespace, each bare name
        /// resolves to the child namespace of the same name.
        /// </summary>
        public BlendShapeCompositionViewModel.BlendShapeCompositionViewModel BlendShapeCompositionViewModel { get; }
        public FaceEditorViewModel.FaceEditorViewModel FaceEditorViewModel { get; }
        public FacePropertyPanel.FacePropertyPanel FacePropertyPanel { get; }

        public FaceEditor(
            BlendShapeCompositionViewModel.BlendShapeCompositionViewModel BlendShapeCompositionViewModel,
            FaceEditorViewModel.FaceEditorViewModel FaceEditorViewModel,
            FacePropertyPanel.FacePropertyPanel FacePropertyPanel)
        {
            this.BlendShapeCompositionViewModel = BlendShapeCompositionViewModel;
            this.FaceEditorViewModel = FaceEditorViewModel;
            this.FacePropertyPanel = FacePropertyPanel;
        }
    }
}
