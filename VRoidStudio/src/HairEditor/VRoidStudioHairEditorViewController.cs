/*
 * Empty sealed subclass of VRoidStudioAvatarCameraViewController with no members.
 */
using VRoidStudio.GUI.UserControls;

namespace VRoidStudio.HairEditor
{
    sealed class VRoidStudioHairEditorViewController : VRoidStudioAvatarCameraViewController
    {
    }
}
