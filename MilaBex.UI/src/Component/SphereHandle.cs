using UnityEngine;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// A round 3D handle: gives its object a sphere collider, so the 3D event system's ray can hit it.
    /// </summary>
    public sealed class SphereHandle : MonoBehaviour
    {
        private void Awake()
        {
            if (GetComponent<Collider>() == null)
            {
                gameObject.AddComponent<SphereCollider>();
            }
        }
    }

    /// <summary>
    /// Renders the UI camera on its object by hand each frame while that camera is disabled.
    /// </summary>
    public sealed class UICameraUpdater : MonoBehaviour
    {
        private void LateUpdate()
        {
            var uiCamera = GetComponent<Camera>();
            if (uiCamera != null && !uiCamera.enabled)
            {
                uiCamera.Render();
            }
        }
    }
}
