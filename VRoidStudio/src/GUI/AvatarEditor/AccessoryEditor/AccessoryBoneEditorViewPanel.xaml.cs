/*
 * Centre view placed by the accessory bone editor panel; its constructor only builds its
 * markup-defined content.
 */
using MilaBex.Studio.AccessoryBoneEditorScreen;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
    sealed partial class AccessoryBoneEditorViewPanel
        : Mux.Markup.RectTransform
    {
        public AccessoryBoneEditorViewPanel()
        {
            this.InitializeComponent();
        }
    }
}
