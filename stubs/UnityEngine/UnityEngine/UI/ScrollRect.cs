// Stand-in for the Unity engine's ScrollRect: content moved inside the viewport for real, normalized positions computed from their bounds
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Scrollbars, normalized positions, elastic return and inertia all move the content. But
    /// nothing in this class sets _dragging to true, so OnDrag returns at once: no drag moves the
    /// content or builds velocity. In Unity, OnBeginDrag starts a drag.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        [System.Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform _content, _viewport;
        [SerializeField] private bool _horizontal = true, _vertical = true, _inertia = true;
        [SerializeField] private MovementType _movementType = MovementType.Elastic;
        [SerializeField] private float _elasticity = 0.1f, _decelerationRate = 0.135f, _scrollSensitivity = 1f;
        [SerializeField] private Scrollbar _horizontalScrollbar, _verticalScrollbar;
        [SerializeField] private ScrollRectEvent _onValueChanged = new ScrollRectEvent();
        private Bounds _contentBounds, _viewBounds;
        private Vector2 _velocity, _pointerStartLocalCursor, _contentStartPosition, _prevPosition;
        private bool _dragging;

        public RectTransform content { get => _content; set => _content = value; }
        public RectTransform viewport { get => _viewport; set => _viewport = value; }
        public bool horizontal { get => _horizontal; set => _horizontal = value; }
        public bool vertical { get => _vertical; set => _vertical = value; }
        public MovementType movementType { get => _movementType; set => _movementType = value; }
        public float scrollSensitivity { get => _scrollSensitivity; set => _scrollSensitivity = value; }
        public float horizontalScrollbarSpacing { get; set; }
        /// <summary>
        /// Both spacings are only stored, because nothing here lays out scrollbars or resizes the
        /// viewport. Unity uses these spacings when a scrollbar's visibility is
        /// AutoHideAndExpandViewport.
        /// </summary>
        public float verticalScrollbarSpacing { get; set; }
        public Scrollbar horizontalScrollbar { get => _horizontalScrollbar; set => SetScrollbar(ref _horizontalScrollbar, value, SetHorizontalNormalizedPosition); }
        public Scrollbar verticalScrollbar { get => _verticalScrollbar; set => SetScrollbar(ref _verticalScrollbar, value, SetVerticalNormalizedPosition); }

        protected RectTransform viewRect => _viewport != null ? _viewport : transform as RectTransform;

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
            float content = _contentBounds.size[axis], view = _viewBounds.size[axis];
            if (content <= view || Mathf.Approximately(content, view)) return _viewBounds.min[axis] > _contentBounds.min[axis] ? 1f : 0f;
            return (_viewBounds.min[axis] - _contentBounds.min[axis]) / (content - view);
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (_content == null) return;
            UpdateBounds();
            float hidden = _contentBounds.size[axis] - _viewBounds.size[axis];
            float contentMin = _viewBounds.min[axis] - value * hidden;
            var local = _content.localPosition;
            float newLocal = local[axis] + contentMin - _contentBounds.min[axis];
            if (Mathf.Abs(local[axis] - newLocal) > 0.01f)
            {
                local[axis] = newLocal;
                _content.localPosition = local;
                _velocity[axis] = 0f;
                UpdateBounds();
            }
        }

        protected void UpdateBounds()
        {
            var vr = viewRect.rect;
            _viewBounds = new Bounds(vr.center, vr.size);
            _contentBounds = GetBounds();
            if (_content == null) return;
            // Content smaller than the view is padded out to the view's size around its pivot.
            var size = _contentBounds.size;
            var center = _contentBounds.center;
            var pivot = _content.pivot;
            for (int a = 0; a < 2; a++)
            {
                float excess = _viewBounds.size[a] - size[a];
                if (excess > 0f) { center[a] -= excess * (pivot[a] - 0.5f); size[a] += excess; }
            }
            _contentBounds.size = size;
            _contentBounds.center = center;
        }

        private Bounds GetBounds()
        {
            if (_content == null) return new Bounds();
            var corners = new Vector3[4];
            _content.GetWorldCorners(corners);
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
            if (_movementType == MovementType.Unrestricted) return offset;
            Vector2 min = _contentBounds.min, max = _contentBounds.max;
            for (int a = 0; a < 2; a++)
            {
                if (a == 0 ? !_horizontal : !_vertical) continue;
                min[a] += delta[a];
                max[a] += delta[a];
                float maxOffset = _viewBounds.max[a] - max[a], minOffset = _viewBounds.min[a] - min[a];
                if (minOffset < -0.001f) offset[a] = minOffset;
                else if (maxOffset > 0.001f) offset[a] = maxOffset;
            }
            return offset;
        }

        private static float RubberDelta(float overStretching, float viewSize) =>
            (1f - 1f / (Mathf.Abs(overStretching) * 0.55f / viewSize + 1f)) * viewSize * Mathf.Sign(overStretching);

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!_horizontal) position.x = _content.anchoredPosition.x;
            if (!_vertical) position.y = _content.anchoredPosition.y;
            if (position != _content.anchoredPosition) { _content.anchoredPosition = position; UpdateBounds(); }
        }

        public virtual void StopMovement() => _velocity = Vector2.zero;

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!_dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || _content == null) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out var local)) return;
            UpdateBounds();
            var position = _contentStartPosition + (local - _pointerStartLocalCursor);
            var offset = CalculateOffset(position - _content.anchoredPosition);
            position += offset;
            if (_movementType == MovementType.Elastic)
                for (int a = 0; a < 2; a++)
                    if (offset[a] != 0f) position[a] -= RubberDelta(offset[a], _viewBounds.size[a]);
            SetContentAnchoredPosition(position);
        }

        protected virtual void LateUpdate()
        {
            if (_content == null) return;
            UpdateBounds();
            float dt = Time.unscaledDeltaTime;
            var offset = CalculateOffset(Vector2.zero);
            if (!_dragging && (offset != Vector2.zero || _velocity != Vector2.zero))
            {
                var position = _content.anchoredPosition;
                for (int a = 0; a < 2; a++)
                {
                    if (_movementType == MovementType.Elastic && offset[a] != 0f)
                    {
                        // Out-of-bounds content moves back a straight dt/elasticity share of the
                        // offset each frame, and its velocity is zeroed. Unity uses
                        // Mathf.SmoothDamp here and keeps the resulting speed as velocity.
                        float t = _elasticity > 0f ? Mathf.Clamp01(dt / _elasticity) : 1f;
                        position[a] += offset[a] * t;
                        _velocity[a] = 0f;
                    }
                    else if (_inertia)
                    {
                        _velocity[a] *= Mathf.Pow(_decelerationRate, dt);
                        if (Mathf.Abs(_velocity[a]) < 1f) _velocity[a] = 0f;
                        position[a] += _velocity[a] * dt;
                    }
                    else _velocity[a] = 0f;
                }
                if (_movementType == MovementType.Clamped) position += CalculateOffset(position - _content.anchoredPosition);
                SetContentAnchoredPosition(position);
            }
            if (_dragging && _inertia && dt > 0f)
                _velocity = Vector2.Lerp(_velocity, (_content.anchoredPosition - _prevPosition) / dt, dt * 10f);
            // Only a change in anchoredPosition refreshes the scrollbars and fires onValueChanged.
            // Unity also does this when the view or content bounds change, so a resize alone goes
            // unreported here.
            if (_content.anchoredPosition != _prevPosition)
            {
                UpdateScrollbars(offset);
                _onValueChanged.Invoke(normalizedPosition);
                _prevPosition = _content.anchoredPosition;
            }
        }

        private void UpdateScrollbars(Vector2 offset)
        {
            if (_horizontalScrollbar != null)
            {
                _horizontalScrollbar.size = _contentBounds.size.x > 0f ? Mathf.Clamp01((_viewBounds.size.x - Mathf.Abs(offset.x)) / _contentBounds.size.x) : 1f;
                _horizontalScrollbar.SetValueWithoutNotify(horizontalNormalizedPosition);
            }
            if (_verticalScrollbar != null)
            {
                _verticalScrollbar.size = _contentBounds.size.y > 0f ? Mathf.Clamp01((_viewBounds.size.y - Mathf.Abs(offset.y)) / _contentBounds.size.y) : 1f;
                _verticalScrollbar.SetValueWithoutNotify(verticalNormalizedPosition);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            _horizontalScrollbar?.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            _verticalScrollbar?.onValueChanged.AddListener(SetVerticalNormalizedPosition);
        }

        protected override void OnDisable()
        {
            _horizontalScrollbar?.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
            _verticalScrollbar?.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
            _dragging = false;
            _velocity = Vector2.zero;
            base.OnDisable();
        }
    }
}
