/*
 * Builds the texture editor by filling the base panel's three slots with new layer, view and tool
 * panels.
 */
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class TextureEditorPanel : Panel
    {
        /// <summary>
        /// Each editor instance gets its own fresh child panels, none of them shared.
        /// </summary>
        public TextureEditorPanel()
        {
            InitializeComponent();
            // The layers left, the view in the centre and the tools right, as the photo booth's panel places its own.
            LeftPanel.Add(new TextureEditorLayerPanel());
            CenterPanel.Add(new TextureEditorViewPanel());
            RightPanel.Add(new TextureEditorToolPanel());
        }
    }
}
