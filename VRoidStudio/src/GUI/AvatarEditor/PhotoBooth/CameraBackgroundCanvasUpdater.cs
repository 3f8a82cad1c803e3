/*
 * Every frame keeps a Canvas placed just inside its world camera's far clip plane, facing the same
 * way and sized to fill the view at that distance, so it serves as a backdrop.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    /// <summary>
    /// カメラが向いてる方角の一定位置に Canvas を張り付かせ続けるやつ
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class CameraBackgroundCanvasUpdater : MonoBehaviour
    {
        void Update()
        {
            var canvas = this.GetComponent<Canvas>();
            // Update does nothing until the canvas has a world camera and a RectTransform.
            if (canvas == null)
            {
                return;
            }

            var camera = canvas.worldCamera;
            if (camera == null)
            {
                return;
            }

            RectTransform rectTrans = this.transform as RectTransform;
            if (rectTrans == null)
            {
                return;
            }
            this.UpdateWithCamera(rectTrans, camera);
        }

        private void UpdateWithCamera(RectTransform rectTransform, Camera camera)
        {
            var camTransform = camera.transform;
            var rotation = camTransform.rotation;
            var origin = camTransform.position;

            var fov = camera.fieldOfView;
            // Pulled in by 0.1% so the canvas stays in front of the far plane and is not clipped.
            var farClipPlane = camera.farClipPlane * 0.999f;
            // Frustum height at distance d is 2·d·tan(fov/2). With fov 60 and far 1000, d = 999
            // gives about 1153.5, and a 16:9 aspect gives a width near 2050.7.
            float vHeight = 2 * farClipPlane * Mathf.Tan(fov * 0.5f * Mathf.Deg2Rad);
            float vWidth = vHeight * camera.aspect;

            var forwardVector = rotation * Vector3.forward;
            var center = origin + forwardVector * farClipPlane;

            rectTransform.position = center;
            rectTransform.rotation = rotation;
            rectTransform.pivot = new Vector2(0.5f, 0.5f);
            rectTransform.sizeDelta = new Vector2(vWidth, vHeight);
        }
    }
}
