/*
 * Drag handle in the avatar view that keeps a roughly constant on-screen size under a perspective
 * camera. Each frame it rescales by camera distance. When BarrierCollider lies between it and the
 * camera at a suitable angle, it disables its renderer and collider. MouseDownHandler fixes a drag
 * start on the plane through Origin with normal Normal, and each later MouseMoveHandler call
 * reports, with Data, the displacement from that start through OnMove.
 */
using UnityEngine;
using System;

namespace VRoidStudio.HairEditor
{
    internal class DraggableHandle : MonoBehaviour, IHoverable
    {
        public Action<Vector3, object, float> OnMove;
        public Action<object> OnDown;

        public Vector3 Origin;
        public Vector3 Normal;
        public Vector3 CylinderNormal;
        public object Data;

        /// <summary>
        /// Set by MouseDownHandler; moves are measured from it, so OnMove gets the total
        /// displacement since the press, not a per-frame step.
        /// </summary>
        private Vector3 dragFrom = default(Vector3);

        private MeshRenderer rend;
        private Collider col;
        private Color originalColor;
        private Color hoveringColor;
        private bool hovering;

        [SerializeField]
        private Camera mainCamera;

        public Collider BarrierCollider;

        void Start()
        {
            rend = GetComponent<MeshRenderer>();
            col = GetComponent<Collider>();
            originalColor = rend.material.GetColor("_BorderColor");
            hoveringColor = Color.red;

            mainCamera = GameObject.Find("AvatarCamera").GetComponent<Camera>();
            UpdateHandleView();
        }

        void Update()
        {
            UpdateHandleView();
        }

        private void UpdateHandleView()
        {
            if (mainCamera != null)
            {
                if (!mainCamera.orthographic)
                {
                    var distToCamera = (mainCamera.transform.position - transform.position).magnitude;
                    // At 2 units from the camera the scale is 0.006, or 0.0084 while hovering.
                    var scale = distToCamera * 0.003f * (hovering ? 1.4f : 1f);
                    transform.localScale = new Vector3(scale, scale, scale);
                }
            }

            if(mainCamera != null && BarrierCollider != null)
            {
                var dir = transform.position - mainCamera.transform.position;
                var ray = new Ray(mainCamera.transform.position, dir);
                RaycastHit hit;
                // Only barrier hits closer than the handle count, and the handle hides only if the
                // view ray also leans along CylinderNormal by more than 0.3.
                if (BarrierCollider.Raycast(ray, out hit, dir.magnitude))
                {
                    var dot = Vector3.Dot(ray.direction.normalized, CylinderNormal);
                    if (dot > 0.3f)
                    {
                        rend.enabled = false;
                        col.enabled = false;
                        return;
                    }
                }
                rend.enabled = true;
                col.enabled = true;
            }
        }

        public void MouseDownHandler(Ray ray)
        {
            float _;
            dragFrom = CalculateHitPoint(ray, Normal, Origin, out _);
            if (OnDown != null)
            {
                OnDown.Invoke(Data);
            }
        }

        public void MouseMoveHandler(Ray ray)
        {
            float dot;
            var hit = CalculateHitPoint(ray, Normal, Origin, out dot);
            var move = hit - dragFrom;
            // A ray almost parallel to the handle plane makes its hit unstable, so the move is
            // taken on a plane through dragFrom facing the camera instead; Unity normalizes Ray
            // directions, so dot is then -1.
            if (Mathf.Abs(dot) < 0.3f)
            {
                var newHit = CalculateHitPoint(ray, -ray.direction, dragFrom, out dot) - dragFrom;
                move = newHit;
            }
            if (OnMove != null)
            {
                OnMove.Invoke(move, Data, dot);
            }
        }

        public void MouseUpHandler(Ray ray)
        {

        }

        public void HoverInHandler()
        {
            hovering = true;
            rend?.material?.SetColor("_BorderColor", hoveringColor);
        }

        public void HoverOutHandler()
        {
            hovering = false;
            rend?.material?.SetColor("_BorderColor", originalColor);
        }

        private Vector3 CalculateHitPoint(Ray ray, Vector3 n, Vector3 origin, out float dot)
        {
            // Ray-plane intersection: the normal is flipped to face the ray so dot is never
            // positive, and the hit lies at the absolute plane distance along the ray.
            var dotN = Vector3.Dot(n, ray.direction.normalized);
            if (dotN > 0f)
            {
                n *= -1;
                dotN *= -1;
            }
            dot = dotN;

            return ray.origin + (Mathf.Abs(Vector3.Dot(ray.origin - origin, n) / dotN)) * ray.direction.normalized;
        }
    }
}
