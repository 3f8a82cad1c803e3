/*
 * Tool panel of the body editor; the constructor only builds its markup-defined content through
 * InitializeComponent.
 */
namespace VRoidStudio.GUI.AvatarEditor.BodyEditor
{
    /// <summary>
    /// Panel for select the part of body, presets
    /// </summary>
    sealed partial class BodyEditorToolPanel : Mux.Markup.RectTransform
    {
        public BodyEditorToolPanel()
        {
            this.InitializeComponent();
        }
    }
}
