using MilaBex.UI.Component;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
public sealed partial class AccessoryEditorPanel : Panel
{
    public AccessoryEditorPanel()
    {
        InitializeComponent();
    }
} // AccessoryEditorPanel
}
