/*
 * Scales this object uniformly to baseScale multiplied by its world-space distance from
 * sourceCamera. The scale is recomputed on Awake and again in every LateUpdate, after the frame's
 * movement has run.
 */
#nullable enable
using UnityEngine;
using MilaBex.UI.GenericCamera;

namespace MilaBex.UI.Component
{
    public sealed class CameraDistanceScaler : MonoBehaviour
    {
        public IGenericCamera? sourceCamera;
        public float baseScale;

        private void Awake()
        {
            UpdateLocalScale();
        }

        private void LateUpdate()
        {
            UpdateLocalScale();
        }

        private void UpdateLocalScale()
        {
            // With no camera the distance factor is dropped; for example, baseScale 0.5 gives a
            // localScale of (0.5, 0.5, 0.5).
            if (sourceCamera == null)
            {
                transform.localScale = Vector3.one * baseScale;
                return;
            }

            // Example: a camera 10 units away with baseScale 0.02 gives 0.2 on every axis. A
            // distance of zero gives a zero scale.
            var distance = (sourceCamera.Transform.position - transform.position).magnitude;
            transform.localScale = Vector3.one * baseScale * distance;
        }
    }
}
