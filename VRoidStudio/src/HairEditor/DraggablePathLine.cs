/*
 * Sphere handle for one point of a DraggablePath: each frame it scales with distance to the
 * perspective AvatarCamera, growing by 1.4 while hovered, and it forwards move and release rays to
 * OnMove and OnUp tagged with its Id. Hovering also swaps the material border color to red and
 * back.
 */
using System;
using UnityEngine;

namespace VRoidStudio.HairEditor
{
    internal class DraggablePathLine : MonoBehaviour, IHoverable
    {
        public Action<Ray, int> OnMove;
        public Action<Ray, int> OnUp;

        public int Id;
        public string HairId;
        private MeshRenderer rend;
        private Collider col;

        private Color originalColor;
        private Color hoveringColor;
        private bool hovering;

        [SerializeField]
        private Camera mainCamera;

        /// <summary>
        /// Awake, unlike Start, runs within Instantiate for an active object, so these fields are
        /// set before DraggablePath wires the handlers.
        /// </summary>
        void Awake()
        {
            col = GetComponent<Collider>();
            rend = GetComponent<MeshRenderer>();
            originalColor = rend.material.GetColor("_BorderColor");
            hoveringColor = Color.red;

            mainCamera = GameObject.Find("AvatarCamera").GetComponent<Camera>();
        }

        void Update()
        {
            UpdateScale();
        }

        private void UpdateScale()
        {
            if (mainCamera != null)
            {
                if (!mainCamera.orthographic)
                {
                    var distToCamera = (mainCamera.transform.position - transform.position).magnitude;
                    // Scale is 0.003 per unit of distance, e.g. 0.009 at 3 units; an orthographic
                    // camera leaves the scale unchanged.
                    var scale = distToCamera * 0.003f * (hovering ? 1.4f : 1f);
                    transform.localScale = new Vector3(scale, scale, scale);
                }
            }
        }

        public void MouseMoveHandler(Ray ray)
        {
            if (OnMove != null)
            {
                OnMove.Invoke(ray, Id);
            }
        }

        public void MouseUpHandler(Ray ray)
        {
            if (OnUp != null)
            {
                OnUp.Invoke(ray, Id);
            }
        }

        public void HoverInHandler()
        {
            hovering = true;
            rend.material.SetColor("_BorderColor", hoveringColor);
        }

        public void HoverOutHandler()
        {
            hovering = false;
            rend.material.SetColor("_BorderColor", originalColor);
        }
    }
}
