/*
 * On drag, stores where the ray meets the control point's intersection surface in DraggedPosition,
 * then runs base handling; a miss keeps the old value.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    class ShoulderControlPoint : ControlPoint
    {
        public Vector3 DraggedPosition { get; private set; }

        public override void OnDrag(Ray ray)
        {
            Vector3? intersectPoint = CalculateIntersectPoint(ray);
            if (intersectPoint.HasValue) {
                var position = intersectPoint.Value;
                DraggedPosition = position;
            }
            base.OnDrag(ray);
        }
    }
}
