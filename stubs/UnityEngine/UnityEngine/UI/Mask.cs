// Stand-in for the Unity engine's Mask and RectMask2D: raycasts outside the rect are filtered, nothing is clipped on screen (shared/PLAN.md, stubs/UnityEngine)
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour, ICanvasRaycastFilter, IMaterialModifier
    {
        [SerializeField] private bool m_ShowMaskGraphic = true;
        public RectTransform rectTransform => transform as RectTransform;
        public Graphic graphic => GetComponent<Graphic>();
        public bool showMaskGraphic { get => m_ShowMaskGraphic; set { if (m_ShowMaskGraphic != value) { m_ShowMaskGraphic = value; graphic?.SetMaterialDirty(); } } }
        public virtual bool MaskEnabled() => IsActive() && graphic != null;
        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => !isActiveAndEnabled || RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
        protected override void OnEnable() { base.OnEnable(); if (graphic != null) graphic.SetMaterialDirty(); }
        protected override void OnDisable() { if (graphic != null) graphic.SetMaterialDirty(); base.OnDisable(); }
    }

    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour, ICanvasRaycastFilter
    {
        public Vector4 padding { get; set; }
        public Vector2Int softness { get; set; }
        public RectTransform rectTransform => transform as RectTransform;
        public Rect canvasRect
        {
            get
            {
                var c = GetComponentInParent<Canvas>();
                var corners = new Vector3[4];
                rectTransform.GetWorldCorners(corners);
                if (c != null) for (int i = 0; i < 4; i++) corners[i] = c.transform.InverseTransformPoint(corners[i]);
                return Rect.MinMaxRect(corners[0].x, corners[0].y, corners[2].x, corners[2].y);
            }
        }
        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => !isActiveAndEnabled || RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
    }
}
