/*
 * The hair editor's view controller, adding nothing to its CameraViewController base.
 */
using Mux;
using UnityEngine;
using UnityEngine.SceneManagement;
using MilaBex.UI;
using VRoidSDK;
using VRoidStudio.GUI.UserControls;

namespace VRoidStudio.HairEditor
{

    sealed class HairEditorViewController : CameraViewController<VRoidStudioHairEditorViewController>
    {

    }

}
