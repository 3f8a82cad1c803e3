/*
 * Turns a drag on a limb's middle handle into an OnMidControlPointDrag call, passing the middle
 * bone's position from before the move.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal class LimbMidControlPoint : ControlPoint
    {
        public LimbIK limbIk;

        private Vector3 prevMidPosition;

        public override void OnDrag(Ray ray)
        {
            var position = CalculateIntersectPoint(ray);
            prevMidPosition = limbIk.MidReference.position;
            if (position.HasValue)
            {
                var p = position.Value;
                limbIk.OnMidControlPointDrag(p, prevMidPosition);
            }

            base.OnDrag(ray);
        }
    }
}
