using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
internal sealed partial class AccessoryDesignEditorViewPanel : RectTransform
{
    public AccessoryDesignEditorViewPanel()
    {
        InitializeComponent();
    }
} // AccessoryDesignEditorViewPanel
}
