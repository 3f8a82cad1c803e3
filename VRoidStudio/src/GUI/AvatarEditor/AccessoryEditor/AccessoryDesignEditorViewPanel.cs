/*
 * The design panel's centre view, whose content comes only from InitializeComponent.
 */
using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
public sealed partial class AccessoryDesignEditorViewPanel : RectTransform
{
    public AccessoryDesignEditorViewPanel()
    {
        InitializeComponent();
    }
} // AccessoryDesignEditorViewPanel
}
