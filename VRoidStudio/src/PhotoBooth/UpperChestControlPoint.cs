/*
 * Control point whose DraggedPosition is kept on a sphere around the spine bone. The sphere's
 * radius is the spine-to-upper-chest distance measured at Start, so upperChestFk must be assigned
 * before Start runs.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    class UpperChestControlPoint : ControlPoint
    {
        public Vector3 DraggedPosition { get; private set; }

        public UpperChestFK upperChestFk;
        private float offset;

        protected override void Start()
        {
            base.Start();
            var position = upperChestFk.UpperChestTransform.position;
            var spinePosition = upperChestFk.SpineTransform.position;
            offset = (position - spinePosition).magnitude;
        }

        public override void OnDrag(Ray ray)
        {
            Vector3? intersectPoint = CalculateIntersectPoint(ray);
            if (intersectPoint.HasValue) {
                var position = intersectPoint.Value;
                DraggedPosition = ClampPosition(position);
            }
            base.OnDrag(ray);
        }

        /// <summary>
        /// Turns the spine's forward toward the pointer and scales it to the stored radius.
        /// Example: with a radius of 0.2 and a pointer 1 m away, the result lies 0.2 from the spine
        /// in the pointer's direction.
        /// </summary>
        private Vector3 ClampPosition(Vector3 position)
        {
            var spine = upperChestFk.SpineTransform;
            var directionSpine = spine.rotation * Vector3.forward;
            var direction = position - spine.position;
            var rotation = Quaternion.FromToRotation(directionSpine, direction);
            return spine.position + rotation * directionSpine * offset;
        }
    }
}
