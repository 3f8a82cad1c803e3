using MilaBex.UI.Component;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
public sealed partial class AccessoryDesignEditorPanel : Panel
{
    public AccessoryDesignEditorPanel()
    {
        InitializeComponent();
        PlaceViewInCenterPanel<AccessoryDesignEditorViewPanel>();
    }
} // AccessoryDesignEditorPanel
}
