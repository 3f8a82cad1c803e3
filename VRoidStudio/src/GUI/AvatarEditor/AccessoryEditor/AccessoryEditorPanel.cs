/*
 * Assembles the accessory editor from three panes. The centre avatar view shares the common 3D
 * camera and event system through bindings instead of owning its own.
 */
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
        // The avatar's view in the centre, as the accessory design panel's: a press there reaches the accessory's gizmos.
        var view = new MilaBex.UI.GenericCamera.AvatarView();
        // Both paths resolve against the view's binding context, which must expose
        // GlobalBus.Common3D.
        view.SetBinding(MilaBex.UI.GenericCamera.AvatarView.CameraProperty, new Xamarin.Forms.Binding("GlobalBus.Common3D.AvatarCamera"));
        view.SetBinding(MilaBex.UI.GenericCamera.AvatarView.EventSystem3DProperty, new Xamarin.Forms.Binding("GlobalBus.Common3D.EventSystem3D"));
        CenterPanel.Add(view);
    }
} // AccessoryEditorPanel
}
