using MilaBex.UI.Component;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
internal sealed partial class AccessoryDesignEditorPanel : Panel
{
    public AccessoryDesignEditorPanel()
    {
        InitializeComponent();
    }
} // AccessoryDesignEditorPanel
}
