using UnityEngine;

namespace VRoidStudio.Application.PUMA {
    /// <summary>
    /// Marks the scene object that holds the avatar whose reduced preview is shown.
    /// </summary>
    internal class VRoidStudioPUMAAvatar : MonoBehaviour {
    }
}
