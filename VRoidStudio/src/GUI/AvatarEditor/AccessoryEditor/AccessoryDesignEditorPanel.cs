/*
 * Builds the accessory design editor's layout: a new view panel fills the centre pane, and a
 * property list for "DesignEditor._Properties" from the hair editor's template selector fills the
 * right pane.
 */
using MilaBex.UI.Component;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
public sealed partial class AccessoryDesignEditorPanel : Panel
{
    public AccessoryDesignEditorPanel()
    {
        InitializeComponent();
        // The view (with its tools) in the centre and the selected item's properties right, as the photo booth's panel places
        // its own; the left pane, with nothing of its own, is hidden as the booth hides it.
        CenterPanel.Add(new AccessoryDesignEditorViewPanel());
        RightPanel.Add(HairEditor.Property.PropertyDataTemplateSelector.PropertyList("DesignEditor._Properties"));
    }
} // AccessoryDesignEditorPanel
}
