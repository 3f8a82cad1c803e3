/*
 * Base for draggable pose handles; the pointer callbacks are left to subclasses, and a static
 * lookup finds the handle under a ray. The lookup hits only colliders on the control-point layer,
 * walks the hits nearest first, and stops at the first handle whose IsGizmoHit accepts its hit.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal abstract class PoseGizmoHandle : MonoBehaviour, IPoseGizmoHandle
    {
        public abstract void OnPointerDown(Ray ray);
        public abstract void OnDrag(Ray ray);
        public abstract void OnPointerUp(Ray ray);
        public abstract void OnPointerDownBlankSpace();
        public abstract void OnPointerEnter();
        public abstract void OnPointerLeave();
        public abstract void OnPointerActivated();
        public abstract void OnPointerInactivated();
        public abstract bool IsGizmoHit(RaycastHit raycastHit);
        public abstract void SetPoseGizmoGroup(PoseGizmoGroup poseGizmoGroup);
        
        public static PoseGizmoHandle GetPoseGizmoHandle(Ray ray)
        {
            PoseGizmoHandle poseGizmoHandle = null;
            var raycastHits = Physics.RaycastAll(ray, Mathf.Infinity, LayerMask.GetMask(PoseEditorUtil.ControlPointLayerName));
            if (raycastHits.Length != 0)
            {
                // RaycastAll gives hits in no set order, hence the sort. Distances are compared in
                // thousandths truncated to int, so for example hits at 2.0004 and 2.0 compare as
                // equal and keep no fixed order between them.
                System.Array.Sort(raycastHits, (a, b) => ((int)((a.distance - b.distance) * 1000.0f)));
                foreach (var raycastHit in raycastHits)
                {
                    poseGizmoHandle = raycastHit.collider.GetComponentInParent<PoseGizmoHandle>();
                    if (poseGizmoHandle.IsGizmoHit(raycastHit)) break;
                }
            }
            return poseGizmoHandle;
        }
    }
}
