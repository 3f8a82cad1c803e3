/*
 * On drag, moves the control point itself to where the ray meets its intersection surface, if it
 * does, then runs base handling.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    class SpineControlPoint : ControlPoint
    {
        public override void OnDrag(Ray ray)
        {
            Vector3? intersectPoint = CalculateIntersectPoint(ray);
            if (intersectPoint.HasValue) {
                var position = intersectPoint.Value;
                this.transform.position = position;
            }
            base.OnDrag(ray);
        }
    }
}
