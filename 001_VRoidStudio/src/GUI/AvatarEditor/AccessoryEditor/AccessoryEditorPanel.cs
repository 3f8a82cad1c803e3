using MilaBex.UI.Component;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
public sealed partial class AccessoryEditorPanel : Panel
{
    public AccessoryEditorPanel()
    {
        InitializeComponent();
        // The tools left and the properties right, as the photo booth's panel places its own.
        LeftPanel.Add(new AccessoryEditorToolPanel());
        RightPanel.Add(new AccessoryPropertyPanel());
    }
} // AccessoryEditorPanel
}
