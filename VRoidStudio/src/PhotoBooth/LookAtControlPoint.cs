/*
 * Handle that orbits a reference transform at a fixed distance: a drag moves it to the ray hit,
 * then LimitPosition pulls it back onto a sphere whose radius is measured at Start.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal class LookAtControlPoint : ControlPoint
    {
        public Transform referenceTransform { get; private set; }

        private float offset;

        /// <summary>
        /// Must run before Start, which reads referenceTransform to measure the distance.
        /// </summary>
        public void Initialize(Transform referenceTransform)
        {
            this.referenceTransform = referenceTransform;
        }

        protected override void Start()
        {
            base.Start();
            OriginalColor = Color.blue;
            UpdateOffset();

            gameObject.AddComponent<ConstantLine>().Initialize(this);

        }

        public override void OnDrag(Ray ray)
        {
            var position = CalculateIntersectPoint(ray);
            if (position.HasValue)
            {
                var p = position.Value;
                p = LimitPosition(p);
                transform.position = p;
            }

            base.OnDrag(ray);
        }

        protected virtual Vector3 LimitPosition(Vector3 position)
        {
            return ClampPosition(position);
        }

        private Vector3 ClampPosition(Vector3 position)
        {
            var rotatedForward = referenceTransform.rotation * Vector3.forward;
            var referenceDiff = position - referenceTransform.position;
            // Rotating forward onto the drag direction and scaling by offset: with offset 0.3 and
            // a hit 2 units away, the handle lands 0.3 from the reference along that line.
            var diff = Quaternion.FromToRotation(rotatedForward, referenceDiff);
            return referenceTransform.position + diff * rotatedForward * offset;
        }

        public void UpdateOffset()
        {
            offset = (transform.position - referenceTransform.position).magnitude;
        }
    }
}
