// Stand-in for the Unity engine's ScrollRect: content moved inside the viewport for real, normalized positions computed from their bounds (shared/PLAN.md, stubs/UnityEngine)
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        [System.Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content, m_Viewport;
        [SerializeField] private bool m_Horizontal = true, m_Vertical = true, m_Inertia = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] private float m_Elasticity = 0.1f, m_DecelerationRate = 0.135f, m_ScrollSensitivity = 1f;
        [SerializeField] private Scrollbar m_HorizontalScrollbar, m_VerticalScrollbar;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        private Bounds m_ContentBounds, m_ViewBounds;
        private Vector2 m_Velocity, m_PointerStartLocalCursor, m_ContentStartPosition, m_PrevPosition;
        private bool m_Dragging;

        public RectTransform content { get => m_Content; set => m_Content = value; }
        public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
        public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
        public bool vertical { get => m_Vertical; set => m_Vertical = value; }
        public MovementType movementType { get => m_MovementType; set => m_MovementType = value; }
        public float scrollSensitivity { get => m_ScrollSensitivity; set => m_ScrollSensitivity = value; }
        public float horizontalScrollbarSpacing { get; set; }
        public float verticalScrollbarSpacing { get; set; }
        public Scrollbar horizontalScrollbar { get => m_HorizontalScrollbar; set => SetScrollbar(ref m_HorizontalScrollbar, value, SetHorizontalNormalizedPosition); }
        public Scrollbar verticalScrollbar { get => m_VerticalScrollbar; set => SetScrollbar(ref m_VerticalScrollbar, value, SetVerticalNormalizedPosition); }

        protected RectTransform viewRect => m_Viewport != null ? m_Viewport : transform as RectTransform;

        private void SetScrollbar(ref Scrollbar field, Scrollbar value, UnityAction<float> listener)
        {
            field?.onValueChanged.RemoveListener(listener);
            field = value;
            field?.onValueChanged.AddListener(listener);
        }

        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }
        public float horizontalNormalizedPosition { get => GetNormalizedPosition(0); set => SetNormalizedPosition(value, 0); }
        public float verticalNormalizedPosition { get => GetNormalizedPosition(1); set => SetNormalizedPosition(value, 1); }
        private void SetHorizontalNormalizedPosition(float value) => SetNormalizedPosition(value, 0);
        private void SetVerticalNormalizedPosition(float value) => SetNormalizedPosition(value, 1);

        private float GetNormalizedPosition(int axis)
        {
            UpdateBounds();
            float content = m_ContentBounds.size[axis], view = m_ViewBounds.size[axis];
            if (content <= view || Mathf.Approximately(content, view)) return m_ViewBounds.min[axis] > m_ContentBounds.min[axis] ? 1f : 0f;
            return (m_ViewBounds.min[axis] - m_ContentBounds.min[axis]) / (content - view);
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null) return;
            UpdateBounds();
            float hidden = m_ContentBounds.size[axis] - m_ViewBounds.size[axis];
            float contentMin = m_ViewBounds.min[axis] - value * hidden;
            var local = m_Content.localPosition;
            float newLocal = local[axis] + contentMin - m_ContentBounds.min[axis];
            if (Mathf.Abs(local[axis] - newLocal) > 0.01f)
            {
                local[axis] = newLocal;
                m_Content.localPosition = local;
                m_Velocity[axis] = 0f;
                UpdateBounds();
            }
        }

        protected void UpdateBounds()
        {
            var vr = viewRect.rect;
            m_ViewBounds = new Bounds(vr.center, vr.size);
            m_ContentBounds = GetBounds();
            if (m_Content == null) return;
            // Content smaller than the view is padded out to the view's size around its pivot.
            var size = m_ContentBounds.size;
            var center = m_ContentBounds.center;
            var pivot = m_Content.pivot;
            for (int a = 0; a < 2; a++)
            {
                float excess = m_ViewBounds.size[a] - size[a];
                if (excess > 0f) { center[a] -= excess * (pivot[a] - 0.5f); size[a] += excess; }
            }
            m_ContentBounds.size = size;
            m_ContentBounds.center = center;
        }

        private Bounds GetBounds()
        {
            if (m_Content == null) return new Bounds();
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            var toLocal = viewRect.worldToLocalMatrix;
            var min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            var max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            foreach (var c in corners)
            {
                var p = toLocal.MultiplyPoint3x4(c);
                min = Vector3.Min(p, min);
                max = Vector3.Max(p, max);
            }
            var b = new Bounds(min, Vector3.zero);
            b.Encapsulate(max);
            return b;
        }

        private Vector2 CalculateOffset(Vector2 delta)
        {
            var offset = Vector2.zero;
            if (m_MovementType == MovementType.Unrestricted) return offset;
            Vector2 min = m_ContentBounds.min, max = m_ContentBounds.max;
            for (int a = 0; a < 2; a++)
            {
                if (a == 0 ? !m_Horizontal : !m_Vertical) continue;
                min[a] += delta[a];
                max[a] += delta[a];
                float maxOffset = m_ViewBounds.max[a] - max[a], minOffset = m_ViewBounds.min[a] - min[a];
                if (minOffset < -0.001f) offset[a] = minOffset;
                else if (maxOffset > 0.001f) offset[a] = maxOffset;
            }
            return offset;
        }

        private static float RubberDelta(float overStretching, float viewSize) =>
            (1f - 1f / (Mathf.Abs(overStretching) * 0.55f / viewSize + 1f)) * viewSize * Mathf.Sign(overStretching);

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position != m_Content.anchoredPosition) { m_Content.anchoredPosition = position; UpdateBounds(); }
        }

        public virtual void StopMovement() => m_Velocity = Vector2.zero;

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out var local)) return;
            UpdateBounds();
            var position = m_ContentStartPosition + (local - m_PointerStartLocalCursor);
            var offset = CalculateOffset(position - m_Content.anchoredPosition);
            position += offset;
            if (m_MovementType == MovementType.Elastic)
                for (int a = 0; a < 2; a++)
                    if (offset[a] != 0f) position[a] -= RubberDelta(offset[a], m_ViewBounds.size[a]);
            SetContentAnchoredPosition(position);
        }

        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            UpdateBounds();
            float dt = Time.unscaledDeltaTime;
            var offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero))
            {
                var position = m_Content.anchoredPosition;
                for (int a = 0; a < 2; a++)
                {
                    if (m_MovementType == MovementType.Elastic && offset[a] != 0f)
                    {
                        float t = m_Elasticity > 0f ? Mathf.Clamp01(dt / m_Elasticity) : 1f;
                        position[a] += offset[a] * t;
                        m_Velocity[a] = 0f;
                    }
                    else if (m_Inertia)
                    {
                        m_Velocity[a] *= Mathf.Pow(m_DecelerationRate, dt);
                        if (Mathf.Abs(m_Velocity[a]) < 1f) m_Velocity[a] = 0f;
                        position[a] += m_Velocity[a] * dt;
                    }
                    else m_Velocity[a] = 0f;
                }
                if (m_MovementType == MovementType.Clamped) position += CalculateOffset(position - m_Content.anchoredPosition);
                SetContentAnchoredPosition(position);
            }
            if (m_Dragging && m_Inertia && dt > 0f)
                m_Velocity = Vector2.Lerp(m_Velocity, (m_Content.anchoredPosition - m_PrevPosition) / dt, dt * 10f);
            if (m_Content.anchoredPosition != m_PrevPosition)
            {
                UpdateScrollbars(offset);
                m_OnValueChanged.Invoke(normalizedPosition);
                m_PrevPosition = m_Content.anchoredPosition;
            }
        }

        private void UpdateScrollbars(Vector2 offset)
        {
            if (m_HorizontalScrollbar != null)
            {
                m_HorizontalScrollbar.size = m_ContentBounds.size.x > 0f ? Mathf.Clamp01((m_ViewBounds.size.x - Mathf.Abs(offset.x)) / m_ContentBounds.size.x) : 1f;
                m_HorizontalScrollbar.SetValueWithoutNotify(horizontalNormalizedPosition);
            }
            if (m_VerticalScrollbar != null)
            {
                m_VerticalScrollbar.size = m_ContentBounds.size.y > 0f ? Mathf.Clamp01((m_ViewBounds.size.y - Mathf.Abs(offset.y)) / m_ContentBounds.size.y) : 1f;
                m_VerticalScrollbar.SetValueWithoutNotify(verticalNormalizedPosition);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_HorizontalScrollbar?.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            m_VerticalScrollbar?.onValueChanged.AddListener(SetVerticalNormalizedPosition);
        }

        protected override void OnDisable()
        {
            m_HorizontalScrollbar?.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
            m_VerticalScrollbar?.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }
    }
}
