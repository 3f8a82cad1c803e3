/*
 * Keeps exactly one pose handle active: the handle being used is told it is activated and every
 * other handle under the same object is told it is inactivated, and the reverse happens when it is
 * released. Initialize must run before either call, and it sees only the handles that exist at
 * that moment.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    // manage editable pose gizmo behaviour.
    internal class PoseGizmoGroup : MonoBehaviour
    {
        PoseGizmoHandle[] gizmos;

        public void Initialize()
        {
            gizmos = GetComponentsInChildren<PoseGizmoHandle>(true);
            foreach (var g in gizmos)
            {
                g.SetPoseGizmoGroup(this);
            }
        }

        public void OnActivate(PoseGizmoHandle currentGizmo)
        {
            foreach (var gizmo in gizmos)
            {
                if (gizmo == currentGizmo)
                {
                    gizmo.OnPointerActivated();
                    continue;
                }

                gizmo.OnPointerInactivated();
            }
        }

        /// <summary>
        /// Reverse of OnActivate: the given handle is inactivated and all the others are activated
        /// again.
        /// </summary>
        public void OnInActivate(PoseGizmoHandle currentGizmo)
        {
            foreach (var gizmo in gizmos)
            {
                if (gizmo == currentGizmo)
                {
                    gizmo.OnPointerInactivated();
                    continue;
                }

                gizmo.OnPointerActivated();
            }
        }
    }
}
