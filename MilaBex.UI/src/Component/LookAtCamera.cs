/*
 * Each LateUpdate turns the object to face the camera's transform and then applies
 * localRotationOffset on top. With no camera, the local rotation is just the offset.
 */
using UnityEngine;
using MilaBex.UI.GenericCamera;

namespace MilaBex.UI.Component
{
    public sealed class LookAtCamera : MonoBehaviour
    {
        public IGenericCamera sourceCamera;
        public Quaternion localRotationOffset;

        private void LateUpdate()
        {
            UpdateDirection();
        }

        private void UpdateDirection()
        {
            Transform transform = this.transform;
            if (sourceCamera == null)
            {
                transform.localRotation = localRotationOffset;
                return;
            }

            transform.LookAt(sourceCamera.Transform);
            // Multiplying on the right applies the offset in the object's own axes, after the
            // facing rotation.
            transform.localRotation *= localRotationOffset;
        }
    }
}
