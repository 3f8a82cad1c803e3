/*
 * Declares two empty sealed controller types, the second closing CameraViewController over the
 * first.
 */
using VRoidStudio.GUI.UserControls;

namespace VRoidStudio.HairEditor
{
    sealed class VRoidStudioHairBoneEditorViewController : VRoidStudioAvatarCameraViewController
    {
    }

    sealed class HairBoneEditorViewController : CameraViewController<VRoidStudioHairBoneEditorViewController>
    {
    }
}
