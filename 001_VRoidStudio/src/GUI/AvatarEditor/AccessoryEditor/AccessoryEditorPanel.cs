using MilaBex.UI.Component;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
internal sealed partial class AccessoryEditorPanel : Panel
{
    public AccessoryEditorPanel()
    {
        InitializeComponent();
    }
} // AccessoryEditorPanel
}
